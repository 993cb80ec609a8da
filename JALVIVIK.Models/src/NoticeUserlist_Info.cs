/*
 * Links a notice to one member per record and converts database rows into these link objects.
 * ToList feeds each row of a DataTable to ToModel. ToModel copies the notice and member
 * identifiers, plus the inherited audit fields, only where the row's table has a column of that
 * name.
 */
using System;
using JALVIVIK.Attribute;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 通告指定人员
    /// </summary>
    [DataContract]
    [Serializable]
    [TableName("NoticeUserlist_Info")]
    public class NoticeUserlist_Info : AbsModel
    {	       
        /// <summary>
        /// 通告标识
        /// </summary>
        [DataMember]
        [TableColumn("NoticeID")]
        public string NoticeID { get; set; }

        /// <summary>
        /// 指定人员
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID { get; set; }
		
		
        /// <summary>
        ///  DataRow转换成实体
        /// </summary>
        public static NoticeUserlist_Info ToModel(DataRow dr)
        {
           
            // A null row still produces a new, empty link object, so ToModel never returns null.
            NoticeUserlist_Info model = new NoticeUserlist_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                // Both identifiers are stored as text. A NULL in either column gives an empty
                // string, not null, because DBNull passes the != null test and prints as "".
                if (dr.Table.Columns.Contains("NoticeID") && dr["NoticeID"] != null)
                {
                    model.NoticeID = dr["NoticeID"].ToString();
                }

                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }

                // IsEnabled is parsed only when its text is non-empty. A non-numeric value makes
                // decimal.Parse throw and stops the conversion of this row.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // CreateDate and ModifyDate stay null for NULL columns; otherwise the text is
                // parsed back with DateTime.Parse under the current culture.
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
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        ///  DataTable转换成List
        /// </summary>
        public static IList<NoticeUserlist_Info> ToList(DataTable dt)
        {
            // Null or zero-row input yields null, not an empty list, so callers need a null check.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<NoticeUserlist_Info> modelList = new List<NoticeUserlist_Info>();
            // One link object is built per row, in the table's row order.
            foreach (DataRow dr in dt.Rows)
            {
                NoticeUserlist_Info model = ToModel(dr);
                modelList.Add(model);
            }
            return modelList;
        }
    }
}
