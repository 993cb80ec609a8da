/*
 * Converts rows of the merchant transaction table into MerchantTransaction_Info entities. Each
 * entity ties a merchant and a record ID to a menu number, an amount and a quantity. ToList feeds
 * every row of a DataTable to ToModel, which fills only the properties whose columns are present
 * and keeps nullable numbers null when the column is NULL. The audit fields inherited from
 * AbsModel are filled in the same pass, and nothing is cached between calls.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;
using System.Linq;
 
namespace JALVIVIK.Models
{
    /// <summary>
    /// 商户交易记录信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("MerchantTransaction_Info")]
    public class MerchantTransaction_Info:AbsModel
    {
        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// 记录ID
        /// </summary>
        [DataMember]
        [TableColumn("RecordID")]
        public string RecordID { get; set; }
        /// <summary>
        /// 菜单编码
        /// </summary>
        [DataMember]
        [TableColumn("MenuNo")]
        public int? MenuNo { get; set; }
        /// <summary>
        /// 菜单金额
        /// </summary>
        [DataMember]
        [TableColumn("MenuAmount")]
        public decimal? MenuAmount { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        [TableColumn("Quantity")]
        public int? Quantity { get; set; }
 
        /// <summary>
        /// 转换成实体
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        public static MerchantTransaction_Info ToModel(DataRow dr)
        {
            // ToModel never returns null. A null row yields an entity whose properties declared
            // here all stay null.
            MerchantTransaction_Info model = new MerchantTransaction_Info();
            if (dr != null)
            {
                // Contains guards allow partial result sets. A NULL in a text column reads as
                // DBNull.Value, passes the != null test and becomes an empty string, so ID,
                // MerchantID or RecordID end up as "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("RecordID") && dr["RecordID"] != null)
                {
                    model.RecordID = dr["RecordID"].ToString();
                }
                if (dr.Table.Columns.Contains("MenuNo") && dr["MenuNo"] != null && !string.IsNullOrEmpty(dr["MenuNo"].ToString()))
                {
                    // MenuNo must come back as whole-number text: "7" maps to 7. A NULL is
                    // filtered out by the IsNullOrEmpty test, so the property stays null.
                    model.MenuNo = int.Parse(dr["MenuNo"].ToString());
                }
                if (dr.Table.Columns.Contains("MenuAmount") && dr["MenuAmount"] != null && !string.IsNullOrEmpty(dr["MenuAmount"].ToString()))
                {
                    // MenuAmount keeps its decimal scale through the text round trip under the
                    // current culture. A stored 18.50 gives "18.50" and parses to 18.50m.
                    model.MenuAmount = decimal.Parse(dr["MenuAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("Quantity") && dr["Quantity"] != null && !string.IsNullOrEmpty(dr["Quantity"].ToString()))
                {
                    // Quantity follows the same whole-number rule as MenuNo. Neither value is
                    // combined with MenuAmount here, so any total is computed elsewhere.
                    model.Quantity = int.Parse(dr["Quantity"].ToString());
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    // IsEnabled must be numeric text for decimal.Parse. A NULL leaves the base
                    // property untouched.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    // Both audit dates are parsed from their current-culture text, so the same
                    // culture must apply to ToString and DateTime.Parse, as it does within one
                    // call.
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
        /// An empty or null table gives null rather than an empty list, so callers must null-check
        /// before enumerating.
        /// </summary>
        public static IList<MerchantTransaction_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                IList<MerchantTransaction_Info> modelList = new List<MerchantTransaction_Info>();
                // One entity is added per row, in row order. A parse failure in any row aborts the
                // whole call.
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }
    }
}
