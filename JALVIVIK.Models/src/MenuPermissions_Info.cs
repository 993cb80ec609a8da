/*
 * Links a role to a menu entry under a merchant, is tagged with the table name
 * MenuPermissions_Info, and is rebuilt from ADO.NET rows. ToModel copies each column a row carries
 * into an instance, and ToList runs ToModel over every row of a table.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    [Serializable][DataContract]
    [TableNameAttribute("MenuPermissions_Info")]
    public class MenuPermissions_Info : AbsModel
    {
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [TableColumnAttribute("RoleID")]
        public string RoleID { get; set; }
        [DataMember]
        [TableColumnAttribute("MenuID")]
        public string MenuID { get; set; }
        /// <summary>
        /// Uses the same copying rules as the member model. A null row gives an instance with
        /// default properties, and absent columns are skipped. A NULL in a string column becomes ""
        /// through DBNull's ToString, while NULL dates and IsEnabled stay at their default because
        /// of the IsNullOrEmpty test.
        /// </summary>
        public static MenuPermissions_Info ToModel(DataRow dr)
        {
            var info = new MenuPermissions_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    info.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    info.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("RoleID") && dr["RoleID"] != null)
                {
                    info.RoleID = dr["RoleID"].ToString();
                }
                if (dr.Table.Columns.Contains("MenuID") && dr["MenuID"] != null)
                {
                    info.MenuID = dr["MenuID"].ToString();
                }
                // Parsed as a decimal, so a stored 1 arrives as 1m. Text that is not a number
                // throws and aborts the conversion.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    info.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    info.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    info.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    info.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    info.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    info.Remarks = dr["Remarks"].ToString();
                }
            }
            return info;
        }
        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows. Otherwise it
        /// returns one instance per row in table order, and a parse failure in any row throws
        /// before the list is returned.
        /// </summary>
        public static IList<MenuPermissions_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                IList<MenuPermissions_Info> list = new List<MenuPermissions_Info>();
                foreach (DataRow item in dt.Rows)
                {
                    list.Add(ToModel(item));
                }
                return list;
            }
        }
    }
}
