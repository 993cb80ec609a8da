/*
 * Converts rows of terminal groups into TerminalGroup_Info objects. Each row holds a merchant, a
 * group number and a group name. ToList feeds each DataTable row to ToModel. ToModel copies only
 * the columns present, keeps the group fields as text and parses IsEnabled and the dates.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// The TableColumn names are the same strings ToModel reads from the row.
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("TerminalGroup_Info")]
    public class TerminalGroup_Info  : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// Copied through ToString, so the text depends on the cell type: a string "007" stays
        /// "007", while an integer 7 becomes "7".
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("GroupNo")]
        public string GroupNo { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("GroupName")]
        public string GroupName { get; set; }
        public static TerminalGroup_Info ToModel(DataRow dr)
        {
            TerminalGroup_Info model = new TerminalGroup_Info();
            // A null row yields an empty model rather than an exception.
            if (dr != null)
            {
                // DBNull.Value passes the null test and prints as "", so NULL text cells become ""
                // rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("GroupNo") && dr["GroupNo"] != null)
                {
                    model.GroupNo = dr["GroupNo"].ToString();
                }
                if (dr.Table.Columns.Contains("GroupName") && dr["GroupName"] != null)
                {
                    model.GroupName = dr["GroupName"].ToString();
                }
                // Empty text is skipped. Anything else must be numeric for decimal.Parse, or a
                // FormatException leaves ToModel.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled =decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate =DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate =DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if(dr.Table.Columns.Contains("Remarks")&& dr["Remarks"] != null)
                {
					model.Remarks=dr["Remarks"].ToString();
				}
            }
            return model;
        }
        /// <summary>
        /// DataTable转化成对象列表
        /// <param name="dt">查询表</param>
        /// </summary>
        public static IList<TerminalGroup_Info> ToList(DataTable dt)
        {
            // Returns null, not an empty list, when the table is null or has no rows.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<TerminalGroup_Info> list = new List<TerminalGroup_Info>();
                // Rows map in order. A parse failure in any row aborts the whole list.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(TerminalGroup_Info.ToModel(dr));
                }
                return list;
            }
        }
    }
}
