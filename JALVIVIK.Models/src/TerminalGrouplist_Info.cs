/*
 * Maps rows that place a terminal in a terminal group into TerminalGrouplist_Info objects. ToList
 * passes each DataTable row to ToModel. ToModel copies the IDs as text when their columns exist
 * and parses IsEnabled and the dates from non-empty text. The two ID properties carry ForeignKey
 * attributes that name TerminalGroup_Info and Terminal_Info. ToModel reads only the raw ID
 * columns, so names from those types do not land in this object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Each TableColumn string matches the column ToModel reads. A ForeignKey attribute adds no
    /// extra column to this mapping.
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("TerminalGrouplist_Info")]
    public class TerminalGrouplist_Info  : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// The attribute arguments name TerminalGroup_Info, its GroupName column, ID, the text
        /// "left join" and "ttg". Only the TerminalGroupID column itself is copied into this
        /// property.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalGroupID")]
        [JALVIVIK.Attribute.ForeignKey("TerminalGroup_Info","GroupName","ID","left join","ttg")]
        public string TerminalGroupID { get; set; }
        /// <summary>
        /// Set up like TerminalGroupID, with arguments naming Terminal_Info, TerminalName, ID,
        /// "left join" and "tt". TerminalName is not read by ToModel.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalID")]
        [JALVIVIK.Attribute.ForeignKey("Terminal_Info", "TerminalName", "ID", "left join", "tt")]
        public string TerminalID { get; set; }
        public static TerminalGrouplist_Info ToModel(DataRow dr)
        {
            TerminalGrouplist_Info model = new TerminalGrouplist_Info();
            // A null row returns a model whose properties are all unset.
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // A NULL cell arrives as DBNull, passes this test and is stored as "", so an
                // unlinked row shows an empty ID rather than null.
                if (dr.Table.Columns.Contains("TerminalGroupID") && dr["TerminalGroupID"] != null)
                {
                    model.TerminalGroupID = dr["TerminalGroupID"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalID") && dr["TerminalID"] != null)
                {
                    model.TerminalID = dr["TerminalID"].ToString();
                }
                // Empty text is skipped. Other text must parse as a decimal, or ToModel throws a
                // FormatException.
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
        public static IList<TerminalGrouplist_Info> ToList(DataTable dt)
        {
            // A null or row-less table returns null rather than an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<TerminalGrouplist_Info> list = new List<TerminalGrouplist_Info>();
                // One model per row in table order. An exception in any row stops the call with
                // nothing returned.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(TerminalGrouplist_Info.ToModel(dr));
                }
                return list;
            }
        }
    }
}
