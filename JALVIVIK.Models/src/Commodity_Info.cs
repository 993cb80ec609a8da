/*
 * Maps rows of the Commodity_Info table onto a serializable commodity model: merchant, number,
 * name, code, amount, nutritive-value text, star class, sales count and two reserved text fields,
 * plus the inherited audit fields. ToModel copies one DataRow, converting the numeric columns from
 * their text only when that text is non-empty. ToList applies ToModel to every row of a DataTable.
 * Serialization covers every property, since each one carries DataMember.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 实体类Commodity_Info 
    /// </summary>	
    [Serializable]
    [DataContract]
    [TableName("Commodity_Info")]
    public class Commodity_Info : AbsModel
    {
        #region Model
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// Nullable int. ToModel leaves it null when the column is missing or DBNull, instead of
        /// defaulting to 0.
        /// </summary>
        [DataMember]
        [TableColumn("CommodityNo")]
        public int? CommodityNo { get; set; }
        [DataMember]
        [TableColumn("CommodityName")]
        public string CommodityName { get; set; }
        [DataMember]
        [TableColumn("CommodityCode")]
        public string CommodityCode { get; set; }
        /// <summary>
        /// Nullable decimal, filled by decimal.Parse of the cell text. For example, "9.90" gives
        /// 9.90m.
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount { get; set; }
        [DataMember]
        [TableColumn("NutritiveValue")]
        public string NutritiveValue { get; set; }
        [DataMember]
        [TableColumn("StarClass")]
        public int? StarClass { get; set; }
        [DataMember]
        [TableColumn("SalesCount")]
        public int? SalesCount { get; set; }
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        #endregion


        /// <summary>
        /// A null row produces a blank model. Each column is copied only if the table has it.
        /// String cells holding DBNull become "" because DBNull.ToString() is empty.
        /// </summary>
        public static Commodity_Info ToModel(DataRow dr)
        {
            Commodity_Info model = new Commodity_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // int.Parse needs whole-number text in the current culture. A cell holding 12
                // gives 12, but text such as "12.0" throws FormatException out of ToModel.
                if (dr.Table.Columns.Contains("CommodityNo") && dr["CommodityNo"] != null && !string.IsNullOrEmpty(dr["CommodityNo"].ToString()))
                {
                    model.CommodityNo = int.Parse(dr["CommodityNo"].ToString());
                }
                if (dr.Table.Columns.Contains("CommodityName") && dr["CommodityName"] != null)
                {
                    model.CommodityName = dr["CommodityName"].ToString();
                }
                if (dr.Table.Columns.Contains("CommodityCode") && dr["CommodityCode"] != null)
                {
                    model.CommodityCode = dr["CommodityCode"].ToString();
                }
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("NutritiveValue") && dr["NutritiveValue"] != null)
                {
                    model.NutritiveValue = dr["NutritiveValue"].ToString();
                }
                // StarClass and SalesCount follow the same rule. An empty or DBNull cell leaves
                // null, so a missing SalesCount stays null rather than 0.
                if (dr.Table.Columns.Contains("StarClass") && dr["StarClass"] != null && !string.IsNullOrEmpty(dr["StarClass"].ToString()))
                {
                    model.StarClass = int.Parse(dr["StarClass"].ToString());
                }
                if (dr.Table.Columns.Contains("SalesCount") && dr["SalesCount"] != null && !string.IsNullOrEmpty(dr["SalesCount"].ToString()))
                {
                    model.SalesCount = int.Parse(dr["SalesCount"].ToString());
                }
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                {
                    model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                {
                    model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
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
            return model;
        }

        /// <summary>
        /// Returns null when the table is null or has no rows, so callers must check before
        /// iterating. Otherwise it returns one model per row, in row order.
        /// </summary>
        public static IList<Commodity_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<Commodity_Info> list = new List<Commodity_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
