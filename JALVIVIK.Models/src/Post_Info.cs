/*
 * Represents one node of a hierarchy keyed by Node and ParentNode, each node carrying a PostNo and
 * PostName, and converts query results into it. ToModel copies the known columns of a DataRow,
 * parsing the two node numbers as decimals. ToList applies ToModel to each row of a DataTable.
 * OperationType is a DataMember with no table column; ToModel never sets it, so after mapping it
 * stays at its default of 0.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
	/// <summary>
	/// Post_Info
	/// </summary>
	[Serializable]
	[DataContract]
    [TableNameAttribute("Post_Info")]
	public class Post_Info : AbsModel
	{
        /// <summary>
        /// ToModel starts from this empty instance, so Node and ParentNode begin as null rather
        /// than 0, and a root node is told apart from a missing value only when the cell holds 0.
        /// </summary>
        public Post_Info() 
		{}


        #region Model
        /// <summary>
        /// Read from the MerchantID column as text; a DBNull cell yields an empty string, while an
        /// absent column leaves it null.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { set; get; }
        /// <summary>
        /// 节点编号 999999
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Node")]
        public decimal? Node { set; get; }
        /// <summary>
        /// 父级节点编号 0代表根节点
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ParentNode")]
        public decimal? ParentNode { set; get; }
        /// <summary>
        /// 员工编号 自定义
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PostNo")]
        public string PostNo { set; get; }
        /// <summary>
        /// 员工姓名
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PostName")]
        public string PostName { set; get; }


        /// <summary>
        /// 操作类型 0：员工管理，1：菜品管理
        /// </summary>
        [DataMember]
        public int OperationType { set; get; }




        #endregion Model

        #region Help


        /// <summary>
        /// 将DataRow中的值赋予Model中对应的属性
        /// </summary>
        /// <param name="dr">数据行</param>
        public static Post_Info ToModel(DataRow dr)
        {
            // Always returns an instance; for a null row the decimals stay null, the strings stay
            // null and OperationType stays 0.
            Post_Info model = new Post_Info();
            if (dr != null)
            {
                // Each read is guarded by Columns.Contains because indexing a DataRow with a name
                // absent from its table throws ArgumentException.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // Node and ParentNode skip empty text, so a DBNull cell leaves them null; a value
                // such as 12 becomes "12" and parses to 12m, while non-numeric text throws
                // FormatException.
                if (dr.Table.Columns.Contains("Node") && dr["Node"] != null && dr["Node"].ToString() != "")
                {
                    model.Node = decimal.Parse(dr["Node"].ToString());
                }
                if (dr.Table.Columns.Contains("ParentNode") && dr["ParentNode"] != null && dr["ParentNode"].ToString() != "")
                {
                    model.ParentNode = decimal.Parse(dr["ParentNode"].ToString());
                }
                if (dr.Table.Columns.Contains("PostNo") && dr["PostNo"] != null)
                {
                    model.PostNo = dr["PostNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PostName") && dr["PostName"] != null)
                {
                    model.PostName = dr["PostName"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "")
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "")
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "")
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
                // Among the models in this set, only Post_Info's mapper reads OperatorName; it is
                // filled only when the result includes a column of that name.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
        }
        /// <summary>
        /// 将DataTable转换成List集合
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <returns></returns>
        public static IList<Post_Info> ToList(DataTable dt)
        {
            // Returns null, not an empty list, for a null or row-less table.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                var modelList = new List<Post_Info>();
                // One model per row, in table order; a parse failure in any row ends the call with
                // that exception.
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }

        #endregion
	}
}
