/*
 * Builds HeadmasterMessageUserlist_Info objects, each holding a HeadmasterMessageID and a
 * MemberID, from rows of the HeadmasterMessageUserlist_Info table. ToModel copies these two
 * columns plus the inherited ID, IsEnabled, audit, Remarks and OperatorName fields from a DataRow.
 * It copies each field only when the table has that column. ToList builds one object per row of a
 * query result.
 */
using System;
using System.Data;
using System.Collections.Generic;   
using System.Runtime.Serialization;

using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
	[Serializable]
    [DataContract]
    [TableName("HeadmasterMessageUserlist_Info")]
    public class HeadmasterMessageUserlist_Info : AbsModel
    {
        #region Model
        public HeadmasterMessageUserlist_Info()
        {}
        #endregion Model
		#region Model
		/// <summary>
		/// Both IDs are kept as strings; a NULL cell becomes an empty string, because DBNull's text
		/// is "".
		/// </summary>
		[DataMember]
		[TableColumn("HeadmasterMessageID")]
		public string HeadmasterMessageID{set;get;}

		[DataMember]
		[TableColumn("MemberID")]
		public string MemberID{set;get;}

	    #endregion Model

        #region 操作数据行和实体的转换
        /// <summary>
        /// 将数据行转化为实体
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>实体对象</returns>
        public static HeadmasterMessageUserlist_Info ToModel(DataRow dr)
        {
            // A null row still produces a model, with every property null.
            HeadmasterMessageUserlist_Info model = new HeadmasterMessageUserlist_Info();
            if (dr != null)
            {
                // Contains prevents the ArgumentException the DataRow indexer throws for a column
                // the query did not return.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("HeadmasterMessageID") && dr["HeadmasterMessageID"] != null)
                {
                    model.HeadmasterMessageID = dr["HeadmasterMessageID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                // Parsed only when non-empty, so a DBNull cell leaves IsEnabled unset; numeric
                // text such as "1" becomes 1m.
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
                // OperatorName is not declared in this class, so it comes from AbsModel; it is
                // filled only when the query returns an OperatorName column.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }

            return model;
        }

        /// <summary>
        /// 将数据表转化为实体对象列表
        /// </summary>
        /// <param name="dt">数据表对象</param>
        /// <returns>实体对象列表</returns>
        public static IList<HeadmasterMessageUserlist_Info> ToList(DataTable dt)
        {
            // Returns null rather than an empty list when there are no rows, so callers must check
            // for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<HeadmasterMessageUserlist_Info> modelList = new List<HeadmasterMessageUserlist_Info>();
            // Rows are converted in table order, one model each.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
        #endregion
	}
}
