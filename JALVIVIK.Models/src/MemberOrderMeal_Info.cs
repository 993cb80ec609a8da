/*
 * Converts database rows into order records that carry a food package and its price, along with
 * meal type, payment, refund, balance and print fields, and the ID, IsEnabled, audit and Remarks
 * fields from AbsModel. ToList feeds each DataRow of a table to ToModel. For each column, ToModel
 * checks whether the table has it and whether the value is present. It then copies text fields as
 * strings and parses the rest into int, decimal or DateTime. It mirrors MemberOrderFood_Info's
 * conversion, except that it has FoodPackage and PackagePrice and lacks OrderAmount and
 * MealDeliveryID.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
	/// <summary>
	/// 实体模型：MemberOrderMeal_Info
	/// </summary>
	[Serializable]
	[DataContract]
    [TableName("MemberOrderMeal_Info")]
	public class MemberOrderMeal_Info:AbsModel
	{

		#region Model
        /// <summary>
        /// Each property is nullable or a reference type, so a row lacking the column, or holding
        /// NULL for it, can leave it unset. TableColumn gives the same name that ToModel looks up.
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
		public string MemberID { get; set; }
        /// <summary>
        /// Kept as plain text: ToModel copies whatever the cell prints, with no parsing, so a NULL
        /// package becomes an empty string.
        /// </summary>
        [DataMember]
        [TableColumn("FoodPackage")]
		public string FoodPackage { get; set; }
        /// <summary>
        /// Parsed from text by decimal.Parse. A cell holding 18.00m prints as 18.00 and comes back
        /// with the same value and scale, while text that is not a number throws FormatException.
        /// </summary>
        [DataMember]
        [TableColumn("PackagePrice")]
		public decimal? PackagePrice { get; set; }
        [DataMember]
        [TableColumn("MealType")]
		public int? MealType { get; set; }
        [DataMember]
        [TableColumn("ChargingType")]
		public int? ChargingType { get; set; }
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
        /// Held as an int parsed with int.Parse, so 0 and 1 map directly, while a boolean cell
        /// printing True or False would throw.
        /// </summary>
        [DataMember]
        [TableColumn("isPrint")]
		public int? isPrint { get; set; }
        [DataMember]
        [TableColumn("PrintTime")]
		public DateTime? PrintTime { get; set; }
        #endregion Model
        #region Function
        public static MemberOrderMeal_Info ToModel(DataRow dr)
        {
            MemberOrderMeal_Info model = new MemberOrderMeal_Info();
            // A null row skips every assignment, and the method still returns the new, empty
            // record.
            if (dr != null)
            {

                // Each test checks for the column before reading, because DataRow throws
                // ArgumentException for an unknown column name. This lets rows from a query that
                // selects only some columns map, leaving the others null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                // The != null test never filters a database NULL, which the row returns as
                // DBNull.Value. For text fields that value's ToString gives an empty string, which
                // is what gets stored.
                if (dr.Table.Columns.Contains("FoodPackage") && dr["FoodPackage"] != null)
                {
                    model.FoodPackage = dr["FoodPackage"].ToString();
                }
                // For parsed fields the empty-text test is the real NULL guard. DBNull.Value
                // prints as an empty string, so such cells are skipped and the property stays null
                // rather than reaching decimal.Parse, which would throw on empty text.
                if (dr.Table.Columns.Contains("PackagePrice") && dr["PackagePrice"] != null && !string.IsNullOrEmpty(dr["PackagePrice"].ToString()))
                {
                    model.PackagePrice = decimal.Parse(dr["PackagePrice"].ToString());
                }
                // Worked case: a cell holding 1 maps to MealType 1, but a cell holding 1.0 from a
                // decimal column throws FormatException in int.Parse. That exception leaves
                // ToModel and any ToList call.
                if (dr.Table.Columns.Contains("MealType") && dr["MealType"] != null && !string.IsNullOrEmpty(dr["MealType"].ToString()))
                {
                    model.MealType = int.Parse(dr["MealType"].ToString());
                }
                if (dr.Table.Columns.Contains("ChargingType") && dr["ChargingType"] != null && !string.IsNullOrEmpty(dr["ChargingType"].ToString()))
                {
                    model.ChargingType = int.Parse(dr["ChargingType"].ToString());
                }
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
                // Only OrderDate keeps a DateTime cell as it is. Here the value is printed and
                // parsed back, which keeps whole seconds only, so 19:05:42.300 becomes 19:05:42,
                // and the current culture has to read back what it printed.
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
                // From IsEnabled to Remarks, the fields are not declared in this class but
                // inherited from AbsModel, like ID above. IsEnabled is parsed as a decimal, so 1
                // becomes 1m, while a boolean cell printing True throws FormatException.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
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
            }
            // The caller always gets a record, never null, even for a null row; all-null
            // properties are the only sign that nothing matched.
            return model;
        }

        /// <summary>
        /// Produces one record per row, in table order, using ToModel for each.
        /// </summary>
        public static IList<MemberOrderMeal_Info> ToList(DataTable dt)
        {
            // An absent or empty table returns null rather than an empty list, so code that counts
            // or loops over the result has to handle that.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            List<MemberOrderMeal_Info> list = new List<MemberOrderMeal_Info>();
            // Any parse exception from ToModel propagates out of the loop, so the method returns
            // either every row converted or nothing.
            foreach (DataRow item in dt.Rows)
            {
                list.Add(ToModel(item));
            }
            // The list is built fresh on each call; the table is only read.
            return list;
        }
        #endregion Function
    }
}
