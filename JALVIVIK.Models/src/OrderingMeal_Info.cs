/*
 * Maps rows of the dish table to OrderingMeal_Info objects. Each property carries a column
 * attribute naming its table column. The static ToModel copies one DataRow into a new instance,
 * and ToList applies ToModel to every row of a DataTable. ToModel only reads columns that the
 * row's table actually has, so a query that selects fewer columns yields an object whose other
 * properties keep their defaults. Base-class fields such as ID, IsEnabled, CreateDate and Remarks
 * are filled in the same pass.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// { 菜品表 }
    /// </summary>
    [Serializable]
    [DataContract]
    [TableNameAttribute("OrderingMeal_Info")]
    public class OrderingMeal_Info : AbsModel
    {
        /// <summary>
        ///  商户ID
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        ///  菜品编号
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderingMealNo")]
        public int? OrderingMealNo { get; set; }

        /// <summary>
        ///  菜品名称
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderingMealName")]
        public string OrderingMealName { get; set; }

        /// <summary>
        ///  价格
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderingMealAmount")]
        public decimal? OrderingMealAmount { get; set; }

        /// <summary>
        ///  营养值(多个以|分隔)
        /// </summary>
        [DataMember]
        [TableColumnAttribute("NutritiveValue")]
        public string NutritiveValue { get; set; }

        /// <summary>
        ///  星级
        /// </summary>
        [DataMember]
        [TableColumnAttribute("StarClass")]
        public int? StarClass { get; set; }

        /// <summary>
        ///  销量
        /// </summary>
        [DataMember]
        [TableColumnAttribute("SalesCount")]
        public int? SalesCount { get; set; }

        /// <summary>
        ///  详情
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderingMealDetailed")]
        public string OrderingMealDetailed { get; set; }

        /// <summary>
        ///  预留字段
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }

        /// <summary>
        ///  预留字段
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        /// <summary>
        /// The instance is created before the null check, so a null row returns an object with
        /// every property at its default instead of throwing. Text columns are copied through
        /// ToString. A database null arrives as DBNull, whose ToString is an empty string, so text
        /// properties get "" rather than null. Numeric and date columns are parsed from their
        /// string form and skipped when that form is empty, so they stay null.
        /// </summary>
        public static OrderingMeal_Info ToModel(System.Data.DataRow dr)
        {
            OrderingMeal_Info model = new OrderingMeal_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) { model.ID = dr["ID"].ToString(); }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null) { model.MerchantID = dr["MerchantID"].ToString(); }
                // int.Parse runs on the column's string form. "12" gives 12, while "12.5" or a
                // non-numeric string throws FormatException, and ToModel then returns nothing for
                // the row.
                if (dr.Table.Columns.Contains("OrderingMealNo") && dr["OrderingMealNo"] != null && !string.IsNullOrEmpty(dr["OrderingMealNo"].ToString()))
                {
                    model.OrderingMealNo = int.Parse(dr["OrderingMealNo"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderingMealName") && dr["OrderingMealName"] != null) { model.OrderingMealName = dr["OrderingMealName"].ToString(); }
                if (dr.Table.Columns.Contains("OrderingMealAmount") && dr["OrderingMealAmount"] != null && !string.IsNullOrEmpty(dr["OrderingMealAmount"].ToString()))
                {
                    // The price is parsed from its string form under the current culture, so
                    // "18.50" becomes 18.50m when the culture uses a dot as its decimal separator.
                    model.OrderingMealAmount = decimal.Parse(dr["OrderingMealAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("NutritiveValue") && dr["NutritiveValue"] != null) { model.NutritiveValue = dr["NutritiveValue"].ToString(); }
                if (dr.Table.Columns.Contains("StarClass") && dr["StarClass"] != null && !string.IsNullOrEmpty(dr["StarClass"].ToString()))
                {
                    model.StarClass = int.Parse(dr["StarClass"].ToString());
                }
                if (dr.Table.Columns.Contains("SalesCount") && dr["SalesCount"] != null && !string.IsNullOrEmpty(dr["SalesCount"].ToString()))
                {
                    model.SalesCount = int.Parse(dr["SalesCount"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderingMealDetailed") && dr["OrderingMealDetailed"] != null) { model.OrderingMealDetailed = dr["OrderingMealDetailed"].ToString(); }
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null) { model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString(); }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null) { model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString(); }
                // IsEnabled is parsed as a decimal, not an int, so a stored 1 becomes 1m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) { model.CreateBy = dr["CreateBy"].ToString(); }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    // The date takes a round trip through ToString and DateTime.Parse, so both
                    // steps must agree on the current culture's date format, or the parse throws.
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) { model.ModifyBy = dr["ModifyBy"].ToString(); }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) { model.Remarks = dr["Remarks"].ToString(); }
            }
            return model;
        }
        /// <summary>
        /// Returns null, not an empty list, when dt is null or has no rows, so callers must check
        /// for null before iterating. Otherwise the list holds one model per row, in the table's
        /// row order. A parse failure in any row throws out of ToList, and no partial list is
        /// returned.
        /// </summary>
        public static IList<OrderingMeal_Info> ToList(System.Data.DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            IList<OrderingMeal_Info> modelList = new List<OrderingMeal_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
