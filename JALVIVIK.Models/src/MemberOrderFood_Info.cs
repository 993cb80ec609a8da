/*
 * Turns database rows into order records that carry a meal type, amounts, payment, refund, balance
 * and print fields, plus the ID, IsEnabled, audit and Remarks fields it inherits from AbsModel.
 * ToList walks a DataTable and hands each row to ToModel. ToModel fills one property for each
 * column that the row's table actually has, so partial query results map without error. Each value
 * is read as text and parsed into the property's type, and a value that reads as empty text leaves
 * a numeric or date property null. Parse failures are not caught, so one bad cell stops the whole
 * conversion.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
	/// <summary>
	/// 实体模型：MemberOrderFood_Info
	/// </summary>
	[Serializable]
	[DataContract]
    [TableName("MemberOrderFood_Info")]
	public class MemberOrderFood_Info:AbsModel
	{

		#region Model
        /// <summary>
        /// The column names in the TableColumn attributes match the names ToModel looks up, so
        /// renaming only one side leaves that property unfilled when rows are converted.
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
		public string MemberID { get; set; }
        /// <summary>
        /// Nullable, so a row with no value or no such column leaves the code unset rather than
        /// zero; ToModel fills it with int.Parse.
        /// </summary>
        [DataMember]
        [TableColumn("MealType")]
		public int? MealType { get; set; }
        [DataMember]
        [TableColumn("ChargingType")]
		public int? ChargingType { get; set; }
        /// <summary>
        /// Filled by decimal.Parse of the cell's text, so a cell holding 12.50m prints as 12.50 and
        /// parses back to 12.50m with its scale kept.
        /// </summary>
        [DataMember]
        [TableColumn("OrderAmount")]
		public decimal? OrderAmount { get; set; }
        [DataMember]
        [TableColumn("OrderNo")]
		public string OrderNo { get; set; }
        [DataMember]
        [TableColumn("OrderDate")]
		public DateTime? OrderDate { get; set; }
        [DataMember]
        [TableColumn("OrderState")]
		public int? OrderState { get; set; }
        [DataMember]
        [TableColumn("VerificationNo")]
		public string VerificationNo { get; set; }
        [DataMember]
        [TableColumn("PayState")]
		public int? PayState { get; set; }
        [DataMember]
        [TableColumn("PayDateTime")]
		public DateTime? PayDateTime { get; set; }
        [DataMember]
        [TableColumn("PayType")]
		public int? PayType { get; set; }
        [DataMember]
        [TableColumn("PayOrderNo")]
		public string PayOrderNo { get; set; }
        [DataMember]
        [TableColumn("CanceTime")]
		public DateTime? CanceTime { get; set; }
        [DataMember]
        [TableColumn("SigningTime")]
		public DateTime? SigningTime { get; set; }
        [DataMember]
        [TableColumn("RefundAmount")]
		public decimal? RefundAmount { get; set; }
        [DataMember]
        [TableColumn("RefundTime")]
		public DateTime? RefundTime { get; set; }
        [DataMember]
        [TableColumn("RefundOrderNo")]
		public string RefundOrderNo { get; set; }
        [DataMember]
        [TableColumn("DecAmount")]
		public decimal? DecAmount { get; set; }
        [DataMember]
        [TableColumn("DecSubsidiesAmount")]
		public decimal? DecSubsidiesAmount { get; set; }
        [DataMember]
        [TableColumn("DecGiftAmount")]
		public decimal? DecGiftAmount { get; set; }
        [DataMember]
        [TableColumn("IncAmount")]
		public decimal? IncAmount { get; set; }
        [DataMember]
        [TableColumn("IncSubsidiesAmount")]
		public decimal? IncSubsidiesAmount { get; set; }
        [DataMember]
        [TableColumn("IncGiftAmount")]
		public decimal? IncGiftAmount { get; set; }
        [DataMember]
        [TableColumn("Balance")]
		public decimal? Balance { get; set; }
        [DataMember]
        [TableColumn("Subsidies")]
		public decimal? Subsidies { get; set; }
        [DataMember]
        [TableColumn("GiftBalance")]
		public decimal? GiftBalance { get; set; }
        /// <summary>
        /// An int, not a bool: ToModel parses the cell's text with int.Parse, so a boolean cell
        /// printing True or False would throw FormatException rather than map.
        /// </summary>
        [DataMember]
        [TableColumn("isPrint")]
		public int? isPrint { get; set; }
        [DataMember]
        [TableColumn("PrintTime")]
		public DateTime? PrintTime { get; set; }
        /// <summary>
        /// The only column in this record beyond those shared with MemberOrderMeal_Info. ToModel
        /// below reads it like the other text columns.
        /// </summary>
        [DataMember]
        [TableColumn("MealDeliveryID")]
        public string MealDeliveryID { get; set; }
        #endregion Model
        #region Function
        /// <summary>
        /// Builds one record from a row. A property is set only when the row's table has that
        /// column and, for a number or date, the value reads as non-empty text; anything skipped
        /// keeps its default of null.
        /// </summary>
        public static MemberOrderFood_Info ToModel(DataRow dr)
        {
            // The record is created before the null check, so a null row yields an empty record
            // with every property null instead of a null reference.
            MemberOrderFood_Info model = new MemberOrderFood_Info();
            if (dr != null)
            {

                // Columns.Contains runs first, and && stops there when it is false, because
                // indexing a DataRow by a column name its table lacks throws ArgumentException.
                // For text fields only null is excluded: a database NULL comes back as
                // DBNull.Value, whose text is empty, so ID becomes an empty string, not null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                // The IsNullOrEmpty check is what skips database NULLs for numeric fields, since
                // DBNull.Value is not null but prints as an empty string. Trace: a cell holding 2
                // gives the text 2 and MealType 2; a NULL cell gives empty text and MealType stays
                // null; a cell holding 2.5 reaches int.Parse and throws FormatException.
                if (dr.Table.Columns.Contains("MealType") && dr["MealType"] != null && !string.IsNullOrEmpty(dr["MealType"].ToString()))
                {
                    // int.Parse uses the current culture and throws OverflowException for text
                    // outside the int range, such as 3000000000 from a wider column.
                    model.MealType = int.Parse(dr["MealType"].ToString());
                }
                if (dr.Table.Columns.Contains("ChargingType") && dr["ChargingType"] != null && !string.IsNullOrEmpty(dr["ChargingType"].ToString()))
                {
                    model.ChargingType = int.Parse(dr["ChargingType"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderAmount") && dr["OrderAmount"] != null && !string.IsNullOrEmpty(dr["OrderAmount"].ToString()))
                {
                    model.OrderAmount = decimal.Parse(dr["OrderAmount"].ToString());
                }
                // Like the other text fields, a NULL order number maps to an empty string, so
                // callers testing for a missing value need string.IsNullOrEmpty rather than a null
                // check.
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null)
                {
                    model.OrderNo = dr["OrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderDate") && dr["OrderDate"] != null && !string.IsNullOrEmpty(dr["OrderDate"].ToString()))
                {
                    // A DateTime value is taken as is, so milliseconds are kept; other values
                    // are parsed from their text.
                    model.OrderDate = dr["OrderDate"] is DateTime ? (DateTime)dr["OrderDate"] : DateTime.Parse(dr["OrderDate"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderState") && dr["OrderState"] != null && !string.IsNullOrEmpty(dr["OrderState"].ToString()))
                {
                    model.OrderState = int.Parse(dr["OrderState"].ToString());
                }
                if (dr.Table.Columns.Contains("VerificationNo") && dr["VerificationNo"] != null)
                {
                    model.VerificationNo = dr["VerificationNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PayState") && dr["PayState"] != null && !string.IsNullOrEmpty(dr["PayState"].ToString()))
                {
                    model.PayState = int.Parse(dr["PayState"].ToString());
                }
                // Unlike OrderDate, this value goes through its text form, and the default
                // DateTime text has whole seconds only: a stored 08:15:30.750 comes back as
                // 08:15:30. The round trip also relies on the culture that prints the text being
                // the one that parses it.
                if (dr.Table.Columns.Contains("PayDateTime") && dr["PayDateTime"] != null && !string.IsNullOrEmpty(dr["PayDateTime"].ToString()))
                {
                    model.PayDateTime = DateTime.Parse(dr["PayDateTime"].ToString());
                }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null && !string.IsNullOrEmpty(dr["PayType"].ToString()))
                {
                    model.PayType = int.Parse(dr["PayType"].ToString());
                }
                if (dr.Table.Columns.Contains("PayOrderNo") && dr["PayOrderNo"] != null)
                {
                    model.PayOrderNo = dr["PayOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("CanceTime") && dr["CanceTime"] != null && !string.IsNullOrEmpty(dr["CanceTime"].ToString()))
                {
                    model.CanceTime = DateTime.Parse(dr["CanceTime"].ToString());
                }
                if (dr.Table.Columns.Contains("SigningTime") && dr["SigningTime"] != null && !string.IsNullOrEmpty(dr["SigningTime"].ToString()))
                {
                    model.SigningTime = DateTime.Parse(dr["SigningTime"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundAmount") && dr["RefundAmount"] != null && !string.IsNullOrEmpty(dr["RefundAmount"].ToString()))
                {
                    model.RefundAmount = decimal.Parse(dr["RefundAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundTime") && dr["RefundTime"] != null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                {
                    model.RefundTime = DateTime.Parse(dr["RefundTime"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundOrderNo") && dr["RefundOrderNo"] != null)
                {
                    model.RefundOrderNo = dr["RefundOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("DecAmount") && dr["DecAmount"] != null && !string.IsNullOrEmpty(dr["DecAmount"].ToString()))
                {
                    model.DecAmount = decimal.Parse(dr["DecAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("DecSubsidiesAmount") && dr["DecSubsidiesAmount"] != null && !string.IsNullOrEmpty(dr["DecSubsidiesAmount"].ToString()))
                {
                    model.DecSubsidiesAmount = decimal.Parse(dr["DecSubsidiesAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("DecGiftAmount") && dr["DecGiftAmount"] != null && !string.IsNullOrEmpty(dr["DecGiftAmount"].ToString()))
                {
                    model.DecGiftAmount = decimal.Parse(dr["DecGiftAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("IncAmount") && dr["IncAmount"] != null && !string.IsNullOrEmpty(dr["IncAmount"].ToString()))
                {
                    model.IncAmount = decimal.Parse(dr["IncAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("IncSubsidiesAmount") && dr["IncSubsidiesAmount"] != null && !string.IsNullOrEmpty(dr["IncSubsidiesAmount"].ToString()))
                {
                    model.IncSubsidiesAmount = decimal.Parse(dr["IncSubsidiesAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("IncGiftAmount") && dr["IncGiftAmount"] != null && !string.IsNullOrEmpty(dr["IncGiftAmount"].ToString()))
                {
                    model.IncGiftAmount = decimal.Parse(dr["IncGiftAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && !string.IsNullOrEmpty(dr["Balance"].ToString()))
                {
                    model.Balance = decimal.Parse(dr["Balance"].ToString());
                }
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    model.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && !string.IsNullOrEmpty(dr["GiftBalance"].ToString()))
                {
                    model.GiftBalance = decimal.Parse(dr["GiftBalance"].ToString());
                }
                if (dr.Table.Columns.Contains("isPrint") && dr["isPrint"] != null && !string.IsNullOrEmpty(dr["isPrint"].ToString()))
                {
                    model.isPrint = int.Parse(dr["isPrint"].ToString());
                }
                if (dr.Table.Columns.Contains("PrintTime") && dr["PrintTime"] != null && !string.IsNullOrEmpty(dr["PrintTime"].ToString()))
                {
                    model.PrintTime = DateTime.Parse(dr["PrintTime"].ToString());
                }
                // From here to Remarks the fields are not declared in this class but inherited
                // from AbsModel, as ID is, and they are filled the same way.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    // IsEnabled is parsed as a decimal, so 0 or 1 become 0m or 1m, while a boolean
                    // cell whose text is True or False throws FormatException here.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
                if (dr.Table.Columns.Contains("MealDeliveryID") && dr["MealDeliveryID"] != null)
                {
                    model.MealDeliveryID = dr["MealDeliveryID"].ToString();
                }
            }
            // Returned even when the row was null or had none of the expected columns; nothing
            // signals that no field was set.
            return model;
        }

        /// <summary>
        /// Maps every row of the table in order through ToModel, so each list index matches its row
        /// index.
        /// </summary>
        public static IList<MemberOrderFood_Info> ToList(DataTable dt)
        {
            // A null table and a table with no rows both give null, not an empty list, so callers
            // must check for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            List<MemberOrderFood_Info> list = new List<MemberOrderFood_Info>();
            // No exception is caught, so a row that fails to parse ends the loop and no partial
            // list is returned.
            foreach (DataRow item in dt.Rows)
            {
                list.Add(ToModel(item));
            }
            return list;
        }
        #endregion Function
    }
}
