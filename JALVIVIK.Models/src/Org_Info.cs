/*
 * Holds one organization record: merchant link, a decimal Node with its ParentNode for the
 * hierarchy, name, description, contact and path fields, each mapped to an Org_Info column.
 * ToModel copies a DataRow into a new instance, reading only the columns its table contains, and
 * ToList applies it to every row of a DataTable. OperationType carries no TableColumn and is only
 * a query input, so row conversion never sets it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Model 机构表
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("Org_Info")]
    public class Org_Info : AbsModel
    {   
		/// <summary>
		/// 商家ID
		/// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }  
		/// <summary>
		/// 委托ID
		/// </summary>
        [DataMember]
        [TableColumn("Node")]
        public decimal? Node { get; set; }  
		/// <summary>
		/// 父ID(机构下的上级)
		/// </summary>
        [DataMember]
        [TableColumn("ParentNode")]
        public decimal? ParentNode { get; set; }  
		/// <summary>
		/// 机构名称
		/// </summary>
        [DataMember]
        [TableColumn("OrgName")]
        public string OrgName { get; set; }  
		/// <summary>
		/// 机构简介
		/// </summary>
        [DataMember]
        [TableColumn("OrgSynopsis")]
        public string OrgSynopsis { get; set; }  
        /// <summary>
        /// Copied as text like the other string columns; DBNull becomes an empty string.
        /// </summary>
        [DataMember]
        [TableColumn("Personliable")]
        public string Personliable { get; set; }  
		/// <summary>
		/// 联系电话
		/// </summary>
        [DataMember]
        [TableColumn("ContactPhp")]
        public string ContactPhp { get; set; }  
		/// <summary>
		/// 机构下人员编号
		/// </summary>
        [DataMember]
        [TableColumn("FullPath")]
        public string FullPath { get; set; }  
		
		/// <summary>
        /// 仅用于查询,如果0查询一级菜单 其它查当前菜单对应父菜单下子菜单
        /// </summary>
        [DataMember]
        public int OperationType { get; set; }  
		
        /// <summary>
        /// Uses the same per-column copy as the order model. A null row gives an empty object, text
        /// columns take ToString, and typed columns are parsed only when their text is not empty.
        /// OperationType is never read from the row and stays 0.
        /// </summary>
        public static Org_Info ToModel(DataRow dr)
        {
            Org_Info model = new Org_Info();
            if (dr != null) 
            {
                if (dr.Table.Columns.Contains("ID")  && dr["ID"]!=null )
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID")  && dr["MerchantID"]!=null )
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // A stored node of 3 arrives as 3m. An empty Node or ParentNode leaves the
                // property null rather than 0, so a query that filters by ParentNode must handle
                // null separately.
                if (dr.Table.Columns.Contains("Node")  && dr["Node"]!=null && !string.IsNullOrEmpty(dr["Node"].ToString()))
                {
                    model.Node =decimal.Parse(dr["Node"].ToString());
                }
                if (dr.Table.Columns.Contains("ParentNode")  && dr["ParentNode"]!=null && !string.IsNullOrEmpty(dr["ParentNode"].ToString()))
                {
                    model.ParentNode =decimal.Parse(dr["ParentNode"].ToString());
                }
                if (dr.Table.Columns.Contains("OrgName")  && dr["OrgName"]!=null )
                {
                    model.OrgName = dr["OrgName"].ToString();
                }
                if (dr.Table.Columns.Contains("OrgSynopsis")  && dr["OrgSynopsis"]!=null )
                {
                    model.OrgSynopsis = dr["OrgSynopsis"].ToString();
                }
                if (dr.Table.Columns.Contains("Personliable")  && dr["Personliable"]!=null )
                {
                    model.Personliable = dr["Personliable"].ToString();
                }
                if (dr.Table.Columns.Contains("ContactPhp")  && dr["ContactPhp"]!=null )
                {
                    model.ContactPhp = dr["ContactPhp"].ToString();
                }
                if (dr.Table.Columns.Contains("FullPath")  && dr["FullPath"]!=null )
                {
                    model.FullPath = dr["FullPath"].ToString();
                }
					                // IsEnabled and the audit columns below are not declared in
					                // Org_Info and come from the AbsModel base. IsEnabled is
					                // parsed as decimal, so a stored 1 becomes 1m.
					                if (dr.Table.Columns.Contains("IsEnabled")  && dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled =decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy")  && dr["CreateBy"]!=null )
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate")  && dr["CreateDate"]!=null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy")  && dr["ModifyBy"]!=null )
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate")  && dr["ModifyDate"]!=null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks")  && dr["Remarks"]!=null )
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
                // OperatorName is not one of this table's mapped properties and is also set
                // through the base type. It is filled only when the query that produced dt
                // includes a column with that name.
                if (dr.Table.Columns.Contains("OperatorName")  && dr["OperatorName"]!=null )
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
        }
        /// <summary>
        /// Never returns null: a null or empty table yields an empty list, so callers can iterate
        /// without a check.
        /// </summary>
        public static IList<Org_Info> ToList(DataTable dt)
        {
            IList<Org_Info> modelList = new List<Org_Info>();  
			// The list is created before the emptiness test, so the empty case and the filled case
			// return the same kind of object.
			if (dt == null || dt.Rows.Count == 0) 
            {
                return modelList;
            }
            // Rows are converted in table order. A parse failure in any row throws out of the
            // method and discards the rows already converted.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
