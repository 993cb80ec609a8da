/*
 * Maps building records from a DataRow in the same way Area_Info does. String columns are copied
 * through ToString, IsEnabled and the two dates are parsed from text, and ToList applies ToModel
 * to each row. AreaName is a plain property, filled only when the row has an AreaName column; its
 * name matches the column listed in AreaID's ForeignKey arguments.
 */
using CP.Attribute;

using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;


namespace JALVIVIK.Models
{

    /// <summary>
    ///实体“楼栋信息”对象
    /// 时间 2017年12月07日 10:06:15
    /// </summary>	
    [TableName("Building_Info")]
    [Serializable]
    [DataContract]
    public class  Building_Info: AbsModel
    {
		#region Model
				
		[DataMember]		
		[TableColumn("AreaID")]		
        [CP.Attribute.ForeignKey("Area_Info", "AreaName", "ID", "left join", "ab")]
        public string AreaID{ get; set; }
		        
		[DataMember]		
		[TableColumn("BuildNo")]		
		public string BuildNo{ get; set; }
		        
		[DataMember]		
		[TableColumn("Addr")]		
		public string Addr{ get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }
        #endregion Model
        /// <summary>
        /// dt 转 相关实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static Building_Info ToModel(DataRow dr)
        {
            // A null row still returns an instance, with every property at its default.
            Building_Info model = new Building_Info();
            if (dr != null)
            {
                // A DBNull cell passes this null test and its ToString() is empty, so a missing ID
                // reads as "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("AreaID") && dr["AreaID"] != null)
                {
                    model.AreaID = dr["AreaID"].ToString();
                }
                if (dr.Table.Columns.Contains("BuildNo") && dr["BuildNo"] != null)
                {
                    model.BuildNo = dr["BuildNo"].ToString();
                }
                if (dr.Table.Columns.Contains("Addr") && dr["Addr"] != null)
                {
                    model.Addr = dr["Addr"].ToString();
                }
                // A DBNull gives empty text and skips the parse, but a non-numeric value such as
                // "yes" throws FormatException instead of being ignored.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // Parsed under the current culture, so date text in another culture's format may
                // fail or be read differently.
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
                // Only rows that carry an AreaName column fill this; without one, AreaName stays
                // null.
                if (dr.Table.Columns.Contains("AreaName") && dr["AreaName"] != null)
                {
                    model.AreaName = dr["AreaName"].ToString();
                }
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
        public static IList<Building_Info> ToList(DataTable dt)
        {
            // Null or empty input gives null instead of an empty list, so callers must guard
            // before enumerating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Building_Info> lstModel = new List<Building_Info>();
            // Rows are converted in table order, one model each.
            foreach (DataRow dr in dt.Rows)
            {
                lstModel.Add(ToModel(dr));
            }
            return lstModel;
        }
    }

}
