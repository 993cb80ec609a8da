/*
 * Maps one row of an ordering-meals settings table onto a serializable object, and turns a whole
 * table into a list of those objects. Each property pairs with a column of the same name, given
 * both in its TableColumn attribute and as the key ToModel reads from the DataRow. ToList walks
 * the rows of a DataTable in order and hands each one to ToModel. ToModel builds a fresh object
 * and fills only the properties whose columns exist and hold data. Neither method keeps state
 * between calls, so they need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using JALVIVIK.Attribute;


namespace JALVIVIK.Models
{
	/// <summary>
	/// Marked for both binary serialization and the DataContractSerializer. Under DataContract only
	/// members carrying DataMember are written, so any new property needs that attribute to be
	/// serialized with the rest.
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContract]
	[TableName("OrderingMealsSet_Info")]
	public class OrderingMealsSet_Info:AbsModel{
		#region Properties

				/// <summary>
				/// Held as text whatever the column's database type, because ToModel stores the
				/// column's ToString result. A database null therefore arrives as an empty string
				/// rather than null.
				/// </summary>
				[System.Runtime.Serialization.DataMember]
		[TableColumn("MerchantID")]
		public System.String MerchantID { get; set; }

						/// <summary>
						/// Nullable, so a missing or null column leaves it unset. ToModel parses
						/// the column text with int.Parse: a stored 2 becomes "2" and then 2, while
						/// text that is not a whole number throws a FormatException.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("ChargingType")]
		public System.Int32? ChargingType { get; set; }

						/// <summary>
						/// First of four parallel start/end pairs suffixed Fri, Second, Third and
						/// Fourth. Each value is copied as raw text with no time parsing, so its
						/// format is whatever the column's ToString produces.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("StartTimeFri")]
		public System.String StartTimeFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("EndTimeFri")]
		public System.String EndTimeFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("StartTimeSecond")]
		public System.String StartTimeSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("EndTimeSecond")]
		public System.String EndTimeSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("StartTimeThird")]
		public System.String StartTimeThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("EndTimeThird")]
		public System.String EndTimeThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("StartTimeFourth")]
		public System.String StartTimeFourth { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("EndTimeFourth")]
		public System.String EndTimeFourth { get; set; }

						/// <summary>
						/// A second set of four parallel start/end pairs, mapped exactly like the
						/// ones above: the text is copied as is, and a database null becomes an
						/// empty string.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealStartTimeFri")]
		public System.String TakeMealStartTimeFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealEndTimeFri")]
		public System.String TakeMealEndTimeFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealStartTimeSecond")]
		public System.String TakeMealStartTimeSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealEndTimeSecond")]
		public System.String TakeMealEndTimeSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealStartTimeThird")]
		public System.String TakeMealStartTimeThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealEndTimeThird")]
		public System.String TakeMealEndTimeThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealStartTimeFourth")]
		public System.String TakeMealStartTimeFourth { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("TakeMealEndTimeFourth")]
		public System.String TakeMealEndTimeFourth { get; set; }

						/// <summary>
						/// Four decimal slots. The second slot's column is named OrderingSecond
						/// rather than following the OrderingFee pattern, and that exact name must
						/// stay the same in both the attribute and ToModel for the value to load.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderingFeeFri")]
		public System.Decimal? OrderingFeeFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderingSecond")]
		public System.Decimal? OrderingSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderingFeeThird")]
		public System.Decimal? OrderingFeeThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderingFeeFourth")]
		public System.Decimal? OrderingFeeFourth { get; set; }

						/// <summary>
						/// Whole-number settings parsed with int.Parse. An empty or null column
						/// leaves the property null rather than zero, so callers must tell an unset
						/// value apart from 0.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderMealDays")]
		public System.Int32? OrderMealDays { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("Returndays")]
		public System.Int32? Returndays { get; set; }

						/// <summary>
						/// The integer fields from here through IsBindingMenu are all parsed by
						/// int.Parse. A stored 1 becomes 1, and a null column leaves null, so each
						/// one can be in three states rather than two.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsBreakfast")]
		public System.Int32? IsBreakfast { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsLunch")]
		public System.Int32? IsLunch { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsDinner")]
		public System.Int32? IsDinner { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsMidnightSnack")]
		public System.Int32? IsMidnightSnack { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsSaturday")]
		public System.Int32? IsSaturday { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsSunday")]
		public System.Int32? IsSunday { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("DeductionPriority")]
		public System.Int32? DeductionPriority { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsOutTime")]
		public System.Int32? IsOutTime { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("IsBindingMenu")]
		public System.Int32? IsBindingMenu { get; set; }

						/// <summary>
						/// Four text slots, loaded the same way as the time strings: copied as is,
						/// with an empty string for a database null.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("PeriodNameFirst")]
		public System.String PeriodNameFirst { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("PeriodNameSecond")]
		public System.String PeriodNameSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("PeriodNameThird")]
		public System.String PeriodNameThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("PeriodNameFourth")]
		public System.String PeriodNameFourth { get; set; }

						/// <summary>
						/// Decimal rather than integer, parsed with decimal.Parse. A column holding
						/// 3 converts to the text "3" and back to 3m, and a column holding 2.5
						/// keeps its fraction.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderMealsCountFri")]
		public System.Decimal? OrderMealsCountFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderMealsCountSecond")]
		public System.Decimal? OrderMealsCountSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderMealsCountThird")]
		public System.Decimal? OrderMealsCountThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderMealsCountFourth")]
		public System.Decimal? OrderMealsCountFourth { get; set; }

						/// <summary>
						/// Integer slots parsed with int.Parse; an empty column leaves the property
						/// null.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("NotAllowedReturnMealMinuteFri")]
		public System.Int32? NotAllowedReturnMealMinuteFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("NotAllowedReturnMealMinuteSecond")]
		public System.Int32? NotAllowedReturnMealMinuteSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("NotAllowedReturnMealMinuteThird")]
		public System.Int32? NotAllowedReturnMealMinuteThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("NotAllowedReturnMealMinuteFourth")]
		public System.Int32? NotAllowedReturnMealMinuteFourth { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderCountsFirst")]
		public System.Int32? OrderCountsFirst { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderCountsSecond")]
		public System.Int32? OrderCountsSecond { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderCountsThird")]
		public System.Int32? OrderCountsThird { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("OrderCountsFourth")]
		public System.Int32? OrderCountsFourth { get; set; }

						/// <summary>
						/// Only three slots here, spelled Fri, Sec and Thri. The column keys in
						/// ToModel must match these spellings exactly, or the values stay unset.
						/// </summary>
						[System.Runtime.Serialization.DataMember]
		[TableColumn("ReservedFieldsFri")]
		public System.String ReservedFieldsFri { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("ReservedFieldsSec")]
		public System.String ReservedFieldsSec { get; set; }

						[System.Runtime.Serialization.DataMember]
		[TableColumn("ReservedFieldsThri")]
		public System.String ReservedFieldsThri { get; set; }
		#endregion

		/// <summary>
		/// Builds a new object from one row. A null row returns an object whose properties all keep
		/// their defaults, with no exception. Each column is copied only if the row's table has it,
		/// so a query that selects a subset of columns still maps and leaves the other properties
		/// unset.
		/// </summary>
		public static OrderingMealsSet_Info ToModel(DataRow dr)
		{
			OrderingMealsSet_Info mod= new OrderingMealsSet_Info();
			if (dr != null)
			{
				// The != null test does not reject a database null, because a DataRow returns
				// DBNull.Value for it. DBNull.Value.ToString() yields an empty string, and that is
				// what text properties receive.
				if (dr.Table.Columns.Contains("ID")&& dr["ID"]!=null)
				{
					// ID is not declared in this class, so it is an inherited member; here it is
					// always assigned as text.
					mod.ID = dr["ID"].ToString();
				}
				if (dr.Table.Columns.Contains("MerchantID")&& dr["MerchantID"]!=null)
				{
					mod.MerchantID = dr["MerchantID"].ToString();
				}
				// Typed columns add an IsNullOrEmpty test on the text. This lets the empty string
				// from a database null skip the parse and leaves the property null; without it,
				// int.Parse("") would throw a FormatException.
				if (dr.Table.Columns.Contains("ChargingType")&& dr["ChargingType"]!=null && !string.IsNullOrEmpty(dr["ChargingType"].ToString()))
				{
					// The value round-trips through text: an integer column holding 4 gives "4",
					// which parses to 4. Text carrying a fraction, such as "4.5", is not accepted
					// by int.Parse and throws.
					mod.ChargingType = int.Parse(dr["ChargingType"].ToString());
				}
				if (dr.Table.Columns.Contains("StartTimeFri")&& dr["StartTimeFri"]!=null)
				{
					mod.StartTimeFri = dr["StartTimeFri"].ToString();
				}
				if (dr.Table.Columns.Contains("EndTimeFri")&& dr["EndTimeFri"]!=null)
				{
					mod.EndTimeFri = dr["EndTimeFri"].ToString();
				}
				if (dr.Table.Columns.Contains("StartTimeSecond")&& dr["StartTimeSecond"]!=null)
				{
					mod.StartTimeSecond = dr["StartTimeSecond"].ToString();
				}
				if (dr.Table.Columns.Contains("EndTimeSecond")&& dr["EndTimeSecond"]!=null)
				{
					mod.EndTimeSecond = dr["EndTimeSecond"].ToString();
				}
				if (dr.Table.Columns.Contains("StartTimeThird")&& dr["StartTimeThird"]!=null)
				{
					mod.StartTimeThird = dr["StartTimeThird"].ToString();
				}
				if (dr.Table.Columns.Contains("EndTimeThird")&& dr["EndTimeThird"]!=null)
				{
					mod.EndTimeThird = dr["EndTimeThird"].ToString();
				}
				if (dr.Table.Columns.Contains("StartTimeFourth")&& dr["StartTimeFourth"]!=null)
				{
					mod.StartTimeFourth = dr["StartTimeFourth"].ToString();
				}
				if (dr.Table.Columns.Contains("EndTimeFourth")&& dr["EndTimeFourth"]!=null)
				{
					mod.EndTimeFourth = dr["EndTimeFourth"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealStartTimeFri")&& dr["TakeMealStartTimeFri"]!=null)
				{
					mod.TakeMealStartTimeFri = dr["TakeMealStartTimeFri"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealEndTimeFri")&& dr["TakeMealEndTimeFri"]!=null)
				{
					mod.TakeMealEndTimeFri = dr["TakeMealEndTimeFri"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealStartTimeSecond")&& dr["TakeMealStartTimeSecond"]!=null)
				{
					mod.TakeMealStartTimeSecond = dr["TakeMealStartTimeSecond"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealEndTimeSecond")&& dr["TakeMealEndTimeSecond"]!=null)
				{
					mod.TakeMealEndTimeSecond = dr["TakeMealEndTimeSecond"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealStartTimeThird")&& dr["TakeMealStartTimeThird"]!=null)
				{
					mod.TakeMealStartTimeThird = dr["TakeMealStartTimeThird"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealEndTimeThird")&& dr["TakeMealEndTimeThird"]!=null)
				{
					mod.TakeMealEndTimeThird = dr["TakeMealEndTimeThird"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealStartTimeFourth")&& dr["TakeMealStartTimeFourth"]!=null)
				{
					mod.TakeMealStartTimeFourth = dr["TakeMealStartTimeFourth"].ToString();
				}
				if (dr.Table.Columns.Contains("TakeMealEndTimeFourth")&& dr["TakeMealEndTimeFourth"]!=null)
				{
					mod.TakeMealEndTimeFourth = dr["TakeMealEndTimeFourth"].ToString();
				}
				// For a decimal column, decimal.ToString and decimal.Parse both use the current
				// culture, so a stored 12.50 becomes "12.50" and then 12.50m under that same
				// culture.
				if (dr.Table.Columns.Contains("OrderingFeeFri")&& dr["OrderingFeeFri"]!=null && !string.IsNullOrEmpty(dr["OrderingFeeFri"].ToString()))
				{
					mod.OrderingFeeFri = decimal.Parse(dr["OrderingFeeFri"].ToString());
				}
				// The key here is OrderingSecond, matching the property's TableColumn name.
				if (dr.Table.Columns.Contains("OrderingSecond")&& dr["OrderingSecond"]!=null && !string.IsNullOrEmpty(dr["OrderingSecond"].ToString()))
				{
					mod.OrderingSecond = decimal.Parse(dr["OrderingSecond"].ToString());
				}
				if (dr.Table.Columns.Contains("OrderingFeeThird")&& dr["OrderingFeeThird"]!=null && !string.IsNullOrEmpty(dr["OrderingFeeThird"].ToString()))
				{
					mod.OrderingFeeThird = decimal.Parse(dr["OrderingFeeThird"].ToString());
				}
				if (dr.Table.Columns.Contains("OrderingFeeFourth")&& dr["OrderingFeeFourth"]!=null && !string.IsNullOrEmpty(dr["OrderingFeeFourth"].ToString()))
				{
					mod.OrderingFeeFourth = decimal.Parse(dr["OrderingFeeFourth"].ToString());
				}
				if (dr.Table.Columns.Contains("OrderMealDays")&& dr["OrderMealDays"]!=null && !string.IsNullOrEmpty(dr["OrderMealDays"].ToString()))
				{
					mod.OrderMealDays = int.Parse(dr["OrderMealDays"].ToString());
				}
				if (dr.Table.Columns.Contains("Returndays")&& dr["Returndays"]!=null && !string.IsNullOrEmpty(dr["Returndays"].ToString()))
				{
					mod.Returndays = int.Parse(dr["Returndays"].ToString());
				}
				if (dr.Table.Columns.Contains("IsBreakfast")&& dr["IsBreakfast"]!=null && !string.IsNullOrEmpty(dr["IsBreakfast"].ToString()))
				{
					mod.IsBreakfast = int.Parse(dr["IsBreakfast"].ToString());
				}
				if (dr.Table.Columns.Contains("IsLunch")&& dr["IsLunch"]!=null && !string.IsNullOrEmpty(dr["IsLunch"].ToString()))
				{
					mod.IsLunch = int.Parse(dr["IsLunch"].ToString());
				}
				if (dr.Table.Columns.Contains("IsDinner")&& dr["IsDinner"]!=null && !string.IsNullOrEmpty(dr["IsDinner"].ToString()))
				{
					mod.IsDinner = int.Parse(dr["IsDinner"].ToString());
				}
				if (dr.Table.Columns.Contains("IsMidnightSnack")&& dr["IsMidnightSnack"]!=null && !string.IsNullOrEmpty(dr["IsMidnightSnack"].ToString()))
				{
					mod.IsMidnightSnack = int.Parse(dr["IsMidnightSnack"].ToString());
				}
				if (dr.Table.Columns.Contains("IsSaturday")&& dr["IsSaturday"]!=null && !string.IsNullOrEmpty(dr["IsSaturday"].ToString()))
				{
					mod.IsSaturday = int.Parse(dr["IsSaturday"].ToString());
				}
				if (dr.Table.Columns.Contains("IsSunday")&& dr["IsSunday"]!=null && !string.IsNullOrEmpty(dr["IsSunday"].ToString()))
				{
					mod.IsSunday = int.Parse(dr["IsSunday"].ToString());
				}
				if (dr.Table.Columns.Contains("DeductionPriority")&& dr["DeductionPriority"]!=null && !string.IsNullOrEmpty(dr["DeductionPriority"].ToString()))
				{
					mod.DeductionPriority = int.Parse(dr["DeductionPriority"].ToString());
				}
				if (dr.Table.Columns.Contains("IsOutTime")&& dr["IsOutTime"]!=null && !string.IsNullOrEmpty(dr["IsOutTime"].ToString()))
				{
					mod.IsOutTime = int.Parse(dr["IsOutTime"].ToString());
				}
				if (dr.Table.Columns.Contains("IsBindingMenu")&& dr["IsBindingMenu"]!=null && !string.IsNullOrEmpty(dr["IsBindingMenu"].ToString()))
				{
					mod.IsBindingMenu = int.Parse(dr["IsBindingMenu"].ToString());
				}
				if (dr.Table.Columns.Contains("PeriodNameFirst")&& dr["PeriodNameFirst"]!=null)
				{
					mod.PeriodNameFirst = dr["PeriodNameFirst"].ToString();
				}
				if (dr.Table.Columns.Contains("PeriodNameSecond")&& dr["PeriodNameSecond"]!=null)
				{
					mod.PeriodNameSecond = dr["PeriodNameSecond"].ToString();
				}
				if (dr.Table.Columns.Contains("PeriodNameThird")&& dr["PeriodNameThird"]!=null)
				{
					mod.PeriodNameThird = dr["PeriodNameThird"].ToString();
				}
				if (dr.Table.Columns.Contains("PeriodNameFourth")&& dr["PeriodNameFourth"]!=null)
				{
					mod.PeriodNameFourth = dr["PeriodNameFourth"].ToString();
				}
				if (dr.Table.Columns.Contains("OrderMealsCountFri")&& dr["OrderMealsCountFri"]!=null && !string.IsNullOrEmpty(dr["OrderMealsCountFri"].ToString()))
				{
					mod.OrderMealsCountFri = decimal.Parse(dr["OrderMealsCountFri"].ToString());
				}
				if (dr.Table.Columns.Contains("OrderMealsCountSecond")&& dr["OrderMealsCountSecond"]!=null && !string.IsNullOrEmpty(dr["OrderMealsCountSecond"].ToString()))
				{
					mod.OrderMealsCountSecond = decimal.Parse(dr["OrderMealsCountSecond"].ToString());
				}
				if (dr.Table.Columns.Contains("OrderMealsCountThird")&& dr["OrderMealsCountThird"]!=null && !string.IsNullOrEmpty(dr["OrderMealsCountThird"].ToString()))
				{
					mod.OrderMealsCountThird = decimal.Parse(dr["OrderMealsCountThird"].ToString());
				}
				if (dr.Table.Columns.Contains("OrderMealsCountFourth")&& dr["OrderMealsCountFourth"]!=null && !string.IsNullOrEmpty(dr["OrderMealsCountFourth"].ToString()))
				{
					mod.OrderMealsCountFourth = decimal.Parse(dr["OrderMealsCountFourth"].ToString());
				}
				// The same guard-then-parse pattern as the other integer columns: a missing
				// column, a database null or an empty string all leave the property null.
				if (dr.Table.Columns.Contains("NotAllowedReturnMealMinuteFri")&& dr["NotAllowedReturnMealMinuteFri"]!=null && !string.IsNullOrEmpty(dr["NotAllowedReturnMealMinuteFri"].ToString()))
				{
					mod.NotAllowedReturnMealMinuteFri = int.Parse(dr["NotAllowedReturnMealMinuteFri"].ToString());
				}
				if (dr.Table.Columns.Contains("NotAllowedReturnMealMinuteSecond")&& dr["NotAllowedReturnMealMinuteSecond"]!=null && !string.IsNullOrEmpty(dr["NotAllowedReturnMealMinuteSecond"].ToString()))
				{
					mod.NotAllowedReturnMealMinuteSecond = int.Parse(dr["NotAllowedReturnMealMinuteSecond"].ToString());
				}
				if (dr.Table.Columns.Contains("NotAllowedReturnMealMinuteThird")&& dr["NotAllowedReturnMealMinuteThird"]!=null && !string.IsNullOrEmpty(dr["NotAllowedReturnMealMinuteThird"].ToString()))
				{
					mod.NotAllowedReturnMealMinuteThird = int.Parse(dr["NotAllowedReturnMealMinuteThird"].ToString());
				}
				if (dr.Table.Columns.Contains("NotAllowedReturnMealMinuteFourth")&& dr["NotAllowedReturnMealMinuteFourth"]!=null && !string.IsNullOrEmpty(dr["NotAllowedReturnMealMinuteFourth"].ToString()))
				{
					mod.NotAllowedReturnMealMinuteFourth = int.Parse(dr["NotAllowedReturnMealMinuteFourth"].ToString());
				}
				// Text columns need only the existence and non-null checks, because an empty
				// string is a valid value for a string property.
				if (dr.Table.Columns.Contains("ReservedFieldsFri")&& dr["ReservedFieldsFri"]!=null)
				{
					mod.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
				}
				if (dr.Table.Columns.Contains("ReservedFieldsSec")&& dr["ReservedFieldsSec"]!=null)
				{
					mod.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
				}
				if (dr.Table.Columns.Contains("ReservedFieldsThri")&& dr["ReservedFieldsThri"]!=null)
				{
					mod.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
				}
				// IsEnabled and the fields after it are not declared in this class. IsEnabled's
				// text is parsed with decimal.Parse, so a stored 1 becomes 1m and an empty value
				// leaves it untouched.
				if (dr.Table.Columns.Contains("IsEnabled")&& dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
				{
					mod.IsEnabled =decimal.Parse(dr["IsEnabled"].ToString());
				}
				if (dr.Table.Columns.Contains("CreateBy")&& dr["CreateBy"]!=null)
				{
					mod.CreateBy = dr["CreateBy"].ToString();
				}
				// DateTime.Parse reads the text produced by the column's ToString, and both steps
				// use the current culture. A datetime column round-trips to whole seconds, because
				// the default DateTime.ToString format has no fractional seconds.
				if (dr.Table.Columns.Contains("CreateDate")&& dr["CreateDate"]!=null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
				{
					mod.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
				}
				if (dr.Table.Columns.Contains("ModifyBy")&& dr["ModifyBy"]!=null)
				{
					mod.ModifyBy = dr["ModifyBy"].ToString();
				}
				if (dr.Table.Columns.Contains("ModifyDate")&& dr["ModifyDate"]!=null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
				{
					mod.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
				}
				// Remarks and OperatorName are copied as text, with an empty string for a database
				// null, like the other string columns.
				if (dr.Table.Columns.Contains("Remarks")&& dr["Remarks"]!=null)
				{
					mod.Remarks = dr["Remarks"].ToString();
				}
				if (dr.Table.Columns.Contains("OperatorName")&& dr["OperatorName"]!=null)
				{
					mod.OperatorName = dr["OperatorName"].ToString();
				}
			}
			// Always returns a non-null object, even for a null row, so callers cannot use null to
			// detect a missing row.
			return mod;
		}

		/// <summary>
		/// Returns null, not an empty list, when the table is null or has no rows, so callers must
		/// check for null before iterating.
		/// </summary>
		public static IList<OrderingMealsSet_Info> ToList(DataTable dt)
		{
			if (dt == null || dt.Rows.Count == 0)
			{
				return null;
			}

			IList<OrderingMealsSet_Info> mods=new List<OrderingMealsSet_Info>();

			// Rows are mapped in table order, one object per row. A table with three rows yields a
			// list of three, and the first item is built from row 0.
			foreach (DataRow dr in dt.Rows)
			{
				// A parse exception thrown by ToModel for any row leaves ToList without returning,
				// so callers get either the full list or an exception, never a partial result.
				mods.Add(ToModel(dr));
			}
			return mods;
		}
	}
}
