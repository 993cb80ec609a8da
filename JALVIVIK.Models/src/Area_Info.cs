/*
 * Maps area records from query results. The class adds merchant, node, number, name and scope
 * fields to the AbsModel base. ToModel copies each known column of one row by name, and ToList
 * runs ToModel over every row. Text columns go through ToString, while numbers and dates are
 * parsed back from their text, so any column type whose text parses is accepted. OperationType is
 * never read from a row and stays 0.
 */
using CP.Attribute;

using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;


namespace JALVIVIK.Models
{

    /// <summary>
    ///实体“区域信息”对象
    /// 时间 2017年11月23日 19:22:24
    /// </summary>	
    [TableName("Area_Info")]
    [Serializable]
    [DataContract]
    public class  Area_Info: AbsModel
    {
		#region Model
				
		[DataMember]		
		[TableColumn("MerchantID")]		
		public string MerchantID{ get; set; }
		        
		[DataMember]		
		[TableColumn("Node")]		
		public decimal? Node{ get; set; }
		        
		[DataMember]		
		[TableColumn("ParentNode")]		
		public decimal? ParentNode{ get; set; }
		        
		[DataMember]		
		[TableColumn("AreaNo")]		
		public string AreaNo{ get; set; }
		        
		[DataMember]		
		[TableColumn("AreaName")]		
		public string AreaName{ get; set; }
		        
		[DataMember]		
		[TableColumn("RegionalScope")]		
		public string RegionalScope{ get; set; }

        /// <summary>
        /// 操作类型（新增、修改）
        /// </summary>
        [DataMember]
        public int OperationType { get; set; }
        #endregion Model
        /// <summary>
        /// dt 转 相关实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static Area_Info ToModel(DataRow dr)
        {
            // A model is returned even for a null row, with every property left at its default.
            Area_Info model = new Area_Info();
            if (dr != null)
            {
                // The DataRow indexer gives DBNull rather than null for an empty cell, so this
                // test passes and DBNull.ToString() stores an empty string. String fields
                // therefore read "" rather than null for database nulls.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // A Node value of 12 becomes "12" and parses to 12m, while a DBNull yields "" and
                // is skipped, leaving Node null. Text that is not a number under the current
                // culture throws FormatException.
                if (dr.Table.Columns.Contains("Node") && dr["Node"] != null && !string.IsNullOrEmpty(dr["Node"].ToString()))
                {
                    model.Node = decimal.Parse(dr["Node"].ToString());
                }
                if (dr.Table.Columns.Contains("ParentNode") && dr["ParentNode"] != null && !string.IsNullOrEmpty(dr["ParentNode"].ToString()))
                {
                    model.ParentNode = decimal.Parse(dr["ParentNode"].ToString());
                }
                if (dr.Table.Columns.Contains("AreaNo") && dr["AreaNo"] != null)
                {
                    model.AreaNo = dr["AreaNo"].ToString();
                }
                if (dr.Table.Columns.Contains("AreaName") && dr["AreaName"] != null)
                {
                    model.AreaName = dr["AreaName"].ToString();
                }
                if (dr.Table.Columns.Contains("RegionalScope") && dr["RegionalScope"] != null)
                {
                    model.RegionalScope = dr["RegionalScope"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // Dates round-trip through text under the current culture, so text produced under
                // one culture may fail to parse or be read differently under another.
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
                // Filled only when the query returns an OperatorName column; otherwise it stays
                // null.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
        }
        /// <summary>
        /// 从DataTable中获取数据实体
        /// </summary>
        /// <param name="dt">查询到的结果集</param>
        /// <returns></returns>
        public static IList<Area_Info> ToList(DataTable dt)
        {
            // A null or empty table returns null, not an empty list, so callers must check for
            // null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Area_Info> lstModel = new List<Area_Info>();
            // One model per row, in table order.
            foreach (DataRow dr in dt.Rows)
            {
                lstModel.Add(ToModel(dr));
            }
            return lstModel;
        }
    }

}
