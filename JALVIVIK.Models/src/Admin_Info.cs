/*
 * Holds one row of the Admin_Info table as a serializable entity and builds it from ADO.NET rows
 * in the same column-by-column way as AbnormalConsum_Info. Three key properties carry
 * ForeignKeyAttribute entries naming a related table, a display column, a key column, a join kind
 * and an alias. Three plain properties receive those display columns when a query returns them.
 * PermissionTypeText turns the numeric PermissionType into a display label, and ToList applies
 * ToModel to every row, returning null for an empty or missing table.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Admin_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableNameAttribute("Admin_Info")]
    public class Admin_Info : AbsModel
    {
        public const string ADMIN = "admin";

        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// The attribute names Org_Info, its OrgName column, its ID key, a left join and the alias
        /// ao. OrgName below is the property that carries that looked-up column, and ToModel fills
        /// it only if the row has an OrgName column.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrgID")]
        [ForeignKeyAttribute("Org_Info", "OrgName", "ID", "left join", "ao")]
        public string OrgID { get; set; }

        /// <summary>
        /// Same pattern as OrgID: Business_Info.BusinessName through alias ab, read back into
        /// BusinessName; RoleID does the same for Role_Info.RoleName through ar.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("BusinessID")]
        [ForeignKeyAttribute("Business_Info", "BusinessName", "ID", "left join", "ab")]
        public string BusinessID { get; set; }

        [DataMember]
        [TableColumnAttribute("RoleID")]
        [ForeignKeyAttribute("Role_Info", "RoleName", "ID", "left join", "ar")]
        public string RoleID { get; set; }

        [DataMember]
        [TableColumnAttribute("JobNo")]
        public string JobNo { get; set; }

        [DataMember]
        [TableColumnAttribute("Account")]
        public string Account { get; set; }

        [DataMember]
        [TableColumnAttribute("LoginPwd")]
        public string LoginPwd { get; set; }

        [DataMember]
        [TableColumnAttribute("AdminName")]
        public string AdminName { get; set; }

        [DataMember]
        [TableColumnAttribute("ContactInfo")]
        public string ContactInfo { get; set; }

        [DataMember]
        [TableColumnAttribute("AdminType")]
        public string AdminType { get; set; }

        /// <summary>
        /// Numeric scope code. The values 0 to 3 have labels in PermissionTypeText, and a null or
        /// empty column leaves it null.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PermissionType")]
        public decimal? PermissionType { get; set; }

        /// <summary>
        /// Read-only label with no DataMember or column attribute, computed on each get. Comparing
        /// the nullable decimal with 0 to 3 is false when PermissionType is null, so null and any
        /// code outside that set, such as 4 or 1.5, fall through to the empty string. The labels
        /// read all, personal, own business group and own business point.
        /// </summary>
        public string PermissionTypeText
        {
            get
            {
                if (PermissionType == 0)
                {
                    return "全部";
                }
                else if (PermissionType == 1)
                {
                    return "个人";
                }
                else if (PermissionType == 2)
                {
                    return "本营业组";
                }
                else if (PermissionType == 3)
                {
                    return "本营业点";
                }
                return "";
            }
        }

        [DataMember]
        [TableColumnAttribute("IsCheckIP")]
        public decimal? IsCheckIP { get; set; }

        [DataMember]
        [TableColumnAttribute("LastLoginIP")]
        public string LastLoginIP { get; set; }

        [DataMember]
        [TableColumnAttribute("CurrLoginIP")]
        public string CurrLoginIP { get; set; }

        [DataMember]
        [TableColumnAttribute("LastLoginTime")]
        public DateTime? LastLoginTime { get; set; }

        [DataMember]
        [TableColumnAttribute("LoginCount")]
        public decimal? LoginCount { get; set; }

        [DataMember]
        [TableColumnAttribute("LoginState")]
        public decimal? LoginState { get; set; }

        [DataMember]
        [TableColumnAttribute("Background")]
        public string Background { get; set; }

        [DataMember]
        [TableColumnAttribute("IDNO")]
        public string IDNO { get; set; }

        /// <summary>
        /// OrgName, BusinessName and RoleName have DataMember but no TableColumnAttribute. They
        /// travel with the serialized contract but hold only what ToModel finds in joined columns
        /// of the same names; otherwise they stay null.
        /// </summary>
        [DataMember]
        public string OrgName { get; set; }

        [DataMember]
        public string BusinessName { get; set; }

        [DataMember]
        public string RoleName { get; set; }

        /// <summary>
        /// Follows the same rules as AbnormalConsum_Info.ToModel: a null row gives an empty model,
        /// absent columns are skipped, and a parse failure throws. It also reads OperatorName and
        /// the three joined name columns, none of which is declared as a table column here.
        /// </summary>
        public static Admin_Info ToModel(DataRow dr)
        {
            Admin_Info model = new Admin_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) model.ID = dr["ID"].ToString();
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null) model.MerchantID = dr["MerchantID"].ToString();
                if (dr.Table.Columns.Contains("OrgID") && dr["OrgID"] != null) model.OrgID = dr["OrgID"].ToString();
                if (dr.Table.Columns.Contains("BusinessID") && dr["BusinessID"] != null) model.BusinessID = dr["BusinessID"].ToString();
                if (dr.Table.Columns.Contains("RoleID") && dr["RoleID"] != null) model.RoleID = dr["RoleID"].ToString();
                if (dr.Table.Columns.Contains("JobNo") && dr["JobNo"] != null) model.JobNo = dr["JobNo"].ToString();
                if (dr.Table.Columns.Contains("Account") && dr["Account"] != null) model.Account = dr["Account"].ToString();
                if (dr.Table.Columns.Contains("LoginPwd") && dr["LoginPwd"] != null) model.LoginPwd = dr["LoginPwd"].ToString();
                if (dr.Table.Columns.Contains("AdminName") && dr["AdminName"] != null) model.AdminName = dr["AdminName"].ToString();
                if (dr.Table.Columns.Contains("ContactInfo") && dr["ContactInfo"] != null) model.ContactInfo = dr["ContactInfo"].ToString();
                if (dr.Table.Columns.Contains("AdminType") && dr["AdminType"] != null) model.AdminType = dr["AdminType"].ToString();
                // Parsed with decimal.Parse under the current culture. A stored 2 becomes 2, and
                // PermissionTypeText then yields the business-group label.
                if (dr.Table.Columns.Contains("PermissionType") && dr["PermissionType"] != null && dr["PermissionType"].ToString() != "") { model.PermissionType = decimal.Parse((dr["PermissionType"].ToString())); }
                if (dr.Table.Columns.Contains("IsCheckIP") && dr["IsCheckIP"] != null && dr["IsCheckIP"].ToString() != "") { model.IsCheckIP = decimal.Parse((dr["IsCheckIP"].ToString())); }
                if (dr.Table.Columns.Contains("LastLoginIP") && dr["LastLoginIP"] != null) model.LastLoginIP = dr["LastLoginIP"].ToString();
                if (dr.Table.Columns.Contains("CurrLoginIP") && dr["CurrLoginIP"] != null) model.CurrLoginIP = dr["CurrLoginIP"].ToString();
                // Parsed from its text form in the current culture, so fractions of a second are
                // lost on the way.
                if (dr.Table.Columns.Contains("LastLoginTime") && dr["LastLoginTime"] != null && dr["LastLoginTime"].ToString() != "") { model.LastLoginTime = DateTime.Parse((dr["LastLoginTime"].ToString())); }
                if (dr.Table.Columns.Contains("LoginCount") && dr["LoginCount"] != null && dr["LoginCount"].ToString() != "") { model.LoginCount = decimal.Parse((dr["LoginCount"].ToString())); }
                if (dr.Table.Columns.Contains("LoginState") && dr["LoginState"] != null && dr["LoginState"].ToString() != "") { model.LoginState = decimal.Parse((dr["LoginState"].ToString())); }
                if (dr.Table.Columns.Contains("Background") && dr["Background"] != null) model.Background = dr["Background"].ToString();
                if (dr.Table.Columns.Contains("IDNO") && dr["IDNO"] != null) model.IDNO = dr["IDNO"].ToString();
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "") { model.IsEnabled = decimal.Parse((dr["IsEnabled"].ToString())); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) model.CreateBy = dr["CreateBy"].ToString();
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "") { model.CreateDate = DateTime.Parse((dr["CreateDate"].ToString())); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) model.ModifyBy = dr["ModifyBy"].ToString();
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "") { model.ModifyDate = DateTime.Parse((dr["ModifyDate"].ToString())); }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) model.Remarks = dr["Remarks"].ToString();
                // OperatorName comes from AbsModel and is filled only by this row mapping; this
                // class has no matching declaration.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null) model.OperatorName = dr["OperatorName"].ToString();
                if (dr.Table.Columns.Contains("OrgName") && dr["OrgName"] != null) model.OrgName = dr["OrgName"].ToString();
                if (dr.Table.Columns.Contains("BusinessName") && dr["BusinessName"] != null) model.BusinessName = dr["BusinessName"].ToString();
                if (dr.Table.Columns.Contains("RoleName") && dr["RoleName"] != null) model.RoleName = dr["RoleName"].ToString();
            }
            return model;
        }

        /// <summary>
        /// Returns null, not an empty list, for a null or row-less table. Otherwise it returns one
        /// model per row, in row order.
        /// </summary>
        public static IList<Admin_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) { return null; }
            IList<Admin_Info> modelList = new List<Admin_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
