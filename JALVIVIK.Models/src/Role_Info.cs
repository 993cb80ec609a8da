/*
 * Represents an administrator role and builds it from ADO.NET query results. ToModel copies each
 * column that is present in a DataRow into a new Role_Info, and ToList applies it to every row of
 * a DataTable. ID, IsEnabled, the audit fields and OperatorName are inherited from AbsModel and
 * filled by the same column-by-column checks.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 管理员角色信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("Role_Info")]
    public class Role_Info : AbsModel
    {
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        
        [DataMember]
        [TableColumn("RoleName")]
        public string RoleName { get; set; }
        
        /// <summary>
        /// Rolesort is a nullable decimal: ToModel parses text such as "3" into 3m, and a NULL or a
        /// missing column leaves it null.
        /// </summary>
        [DataMember]
        [TableColumn("Rolesort")]
        public decimal? Rolesort { get; set; }
        
        [DataMember]
        [TableColumn("RoleDescription")]
        public string RoleDescription { get; set; }

        /// <summary>
        /// 返回对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static Role_Info ToModel(System.Data.DataRow dr)
        {
            // Creating the instance first means a null row returns a model whose properties are
            // all null rather than a null reference.
            Role_Info model = new Role_Info();
            if (dr != null)
            {
                // A database NULL arrives as DBNull.Value, whose text is "", so text properties
                // such as RoleName receive "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("RoleName") && dr["RoleName"] != null)
                {
                    model.RoleName = dr["RoleName"].ToString();
                }
                // decimal.Parse uses the current culture, and text that does not parse throws and
                // ends the conversion.
                if (dr.Table.Columns.Contains("Rolesort") && dr["Rolesort"] != null && !String.IsNullOrEmpty(dr["Rolesort"].ToString()))
                {
                    model.Rolesort = decimal.Parse(dr["Rolesort"].ToString());
                }
                if (dr.Table.Columns.Contains("RoleDescription") && dr["RoleDescription"] != null)
                {
                    model.RoleDescription = dr["RoleDescription"].ToString();
                }
                // IsEnabled is parsed as a decimal, for example "0" gives 0m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !String.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !String.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !String.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
                // OperatorName is filled only when the row carries that column, so it stays null
                // for rows holding only the table's own columns.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 返回列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Role_Info> ToList(System.Data.DataTable dt)
        {
            // An empty or null table gives null instead of an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Role_Info> list = new List<Role_Info>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(ToModel(dt.Rows[i]));
            }
            return list;
        }
    }
}
