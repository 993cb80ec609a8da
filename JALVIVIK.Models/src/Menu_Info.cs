/*
 * Maps rows of the menu table onto serializable Menu_Info entities and a whole table onto a list
 * of them. ToList walks the table row by row and hands each DataRow to ToModel. ToModel copies
 * each listed column present in the row into the matching property, including the audit fields ID,
 * IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks that come from the AbsModel
 * base. MenuID has neither DataMember nor TableColumn, and ToModel never sets it, so it stays null
 * after mapping and is left out of data-contract serialization. Every call builds new objects and
 * no state is shared between calls.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 菜单信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("Menu_Info")]
    public class Menu_Info : AbsModel
    {
        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// 菜单节点
        /// </summary>
        [DataMember]
        [TableColumn("Node")]
        public decimal? Node { get; set; }
        /// <summary>
        /// 父节点
        /// </summary>
        [DataMember]
        [TableColumn("ParentNode")]
        public decimal? ParentNode { get; set; }
        /// <summary>
        /// 菜单名称
        /// </summary>
        [DataMember]
        [TableColumn("MenuName")]
        public string MenuName { get; set; }
        /// <summary>
        /// 窗体名称
        /// </summary>
        [DataMember]
        [TableColumn("FormName")]
        public string FormName { get; set; }
        /// <summary>
        /// 按钮名称
        /// </summary>
        [DataMember]
        [TableColumn("ButtonName")]
        public string ButtonName { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        [DataMember]
        [TableColumn("Sort")]
        public decimal? Sort { get; set; }
        /// <summary>
        /// 链接地址
        /// </summary>
        [DataMember]
        [TableColumn("LinkAddress")]
        public string LinkAddress { get; set; }
        /// <summary>
        /// 菜单图标
        /// </summary>
        [DataMember]
        [TableColumn("MenuIcon")]
        public string MenuIcon { get; set; }
        /// <summary>
        /// 快捷方式键
        /// </summary>
        [DataMember]
        [TableColumn("ShortCutKey")]
        public string ShortCutKey { get; set; }
        /// <summary>
        /// 菜单类型
        /// </summary>
        [DataMember]
        [TableColumn("MenuType")]
        public int? MenuType { get; set; }
        /// <summary>
        /// 菜单编码
        /// </summary>
        public string MenuID { get; set; }
 
        /// <summary>
        /// 转换成实体
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        public static Menu_Info ToModel(DataRow dr)
        {
            // A fresh instance is returned even when dr is null, so ToModel never hands back null.
            // For a null row, every property declared here keeps its default, which is null for
            // the strings and the nullable numbers.
            Menu_Info model = new Menu_Info();
            if (dr != null)
            {
                // Each field is guarded by Columns.Contains, so a query that selects only some
                // columns still maps without the indexer throwing ArgumentException for a missing
                // name. A database NULL comes back as DBNull.Value, not null, so the null test
                // passes and text fields such as ID receive an empty string from DBNull's
                // ToString.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // Numeric and date columns add an IsNullOrEmpty test on the text form. DBNull
                // turns into an empty string there, so a NULL Node is skipped and the property
                // stays null instead of decimal.Parse throwing FormatException.
                if (dr.Table.Columns.Contains("Node") && dr["Node"] != null && !string.IsNullOrEmpty(dr["Node"].ToString()))
                {
                    // The value goes through ToString and back through decimal.Parse, both under
                    // the current culture. A stored 12.5 becomes "12.5", or "12,5" under a comma
                    // culture, and parses back to 12.5m.
                    model.Node = decimal.Parse(dr["Node"].ToString());
                }
                if (dr.Table.Columns.Contains("ParentNode") && dr["ParentNode"] != null && !string.IsNullOrEmpty(dr["ParentNode"].ToString()))
                {
                    model.ParentNode = decimal.Parse(dr["ParentNode"].ToString());
                }
                if (dr.Table.Columns.Contains("MenuName") && dr["MenuName"] != null)
                {
                    model.MenuName = dr["MenuName"].ToString();
                }
                if (dr.Table.Columns.Contains("FormName") && dr["FormName"] != null)
                {
                    model.FormName = dr["FormName"].ToString();
                }
                if (dr.Table.Columns.Contains("ButtonName") && dr["ButtonName"] != null)
                {
                    model.ButtonName = dr["ButtonName"].ToString();
                }
                if (dr.Table.Columns.Contains("Sort") && dr["Sort"] != null && !string.IsNullOrEmpty(dr["Sort"].ToString()))
                {
                    model.Sort = decimal.Parse(dr["Sort"].ToString());
                }
                if (dr.Table.Columns.Contains("LinkAddress") && dr["LinkAddress"] != null)
                {
                    model.LinkAddress = dr["LinkAddress"].ToString();
                }
                if (dr.Table.Columns.Contains("MenuIcon") && dr["MenuIcon"] != null)
                {
                    model.MenuIcon = dr["MenuIcon"].ToString();
                }
                if (dr.Table.Columns.Contains("ShortCutKey") && dr["ShortCutKey"] != null)
                {
                    model.ShortCutKey = dr["ShortCutKey"].ToString();
                }
                if (dr.Table.Columns.Contains("MenuType") && dr["MenuType"] != null && !string.IsNullOrEmpty(dr["MenuType"].ToString()))
                {
                    // The column must yield whole-number text: "2" becomes 2, while text such as
                    // "2.0" makes int.Parse throw FormatException and aborts the whole mapping.
                    model.MenuType = int.Parse(dr["MenuType"].ToString());
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    // IsEnabled is parsed as a decimal, so the column must hold a number such as 1
                    // or 0. Text like "True" cannot be parsed.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    // CreateDate round-trips through its current-culture text form and
                    // DateTime.Parse. A NULL date skips the assignment and leaves the base
                    // property as the new object had it.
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
        /// Returns null, not an empty list, when dt is null or has no rows, so callers must check
        /// for null before iterating. Otherwise the list holds one entity per row, in the table's
        /// row order.
        /// </summary>
        public static IList<Menu_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                IList<Menu_Info> modelList = new List<Menu_Info>();
                // Rows are converted one at a time. A parse exception from any row leaves ToList
                // at once, so no partial list is returned.
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }
    }
}
