/*
 * Maps rows that link a terminal to a card type into TerminalCardType_Info objects. Each row also
 * carries four time-attribute strings. ToList passes each DataTable row to ToModel. ToModel copies
 * each column only if the table has it. Almost every field here is text; only IsEnabled and the
 * two dates are parsed. Unlike the other models in this set, ToModel also reads an OperatorName
 * column into a member not declared in this class.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Each TableColumn string matches the column name looked up in ToModel. A new property needs
    /// its own copy block there as well.
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("TerminalCardType_Info")]
    public class TerminalCardType_Info  : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// TerminalID and CardTypeID are plain strings, copied through ToString whatever the cell's
        /// database type.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalID")]
        public string TerminalID { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CardTypeID")]
        public string CardTypeID { get; set; }
        /// <summary>
        /// The four time attributes are stored as the exact text of their cells, with no parsing or
        /// format check. Any meaning or format is up to the code that reads them.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeFirst")]
        public string TimeAttributeFirst { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeSec")]
        public string TimeAttributeSec { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeThird")]
        public string TimeAttributeThird { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeFourth")]
        public string TimeAttributeFourth { get; set; }
        public static TerminalCardType_Info ToModel(DataRow dr)
        {
            TerminalCardType_Info model = new TerminalCardType_Info();
            // A null row returns a model with all properties unset instead of throwing.
            if (dr != null)
            {
                // A NULL cell is DBNull.Value, which is not null and prints as "", so every text
                // field here gets "" for NULL rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalID") && dr["TerminalID"] != null)
                {
                    model.TerminalID = dr["TerminalID"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
                if (dr.Table.Columns.Contains("CardTypeID") && dr["CardTypeID"] != null)
                {
                    model.CardTypeID = dr["CardTypeID"].ToString();
                }
                // A missing column leaves the property null, while a NULL cell makes it "".
                // Callers that test for null alone will not spot a NULL cell.
                if (dr.Table.Columns.Contains("TimeAttributeFirst") && dr["TimeAttributeFirst"] != null)
                {
                    model.TimeAttributeFirst = dr["TimeAttributeFirst"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeAttributeSec") && dr["TimeAttributeSec"] != null)
                {
                    model.TimeAttributeSec = dr["TimeAttributeSec"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeAttributeThird") && dr["TimeAttributeThird"] != null)
                {
                    model.TimeAttributeThird = dr["TimeAttributeThird"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeAttributeFourth") && dr["TimeAttributeFourth"] != null)
                {
                    model.TimeAttributeFourth = dr["TimeAttributeFourth"].ToString();
                }
                // Of the fields ToModel sets, only IsEnabled, CreateDate and ModifyDate are
                // parsed. Empty text skips them, and text that is not a number or a date throws a
                // FormatException.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled =decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // A DateTime cell is printed and reparsed in the current culture, so its
                // fractional seconds are lost.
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
                // Copied like Remarks, as text only when the column exists. A query must select
                // this column for the value to appear.
                if(dr.Table.Columns.Contains("OperatorName")&& dr["OperatorName"] != null)
                {
                    model.OperatorName=dr["OperatorName"].ToString();
                }
            }
            return model;
        }
        /// <summary>
        /// DataTable转化成对象列表
        /// <param name="dt">查询表</param>
        /// </summary>
        public static IList<TerminalCardType_Info> ToList(DataTable dt)
        {
            // A null or empty table gives null, not an empty list, so callers must check for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<TerminalCardType_Info> list = new List<TerminalCardType_Info>();
                // One model per row in table order. A throw from any row ends the call with no
                // list returned.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(TerminalCardType_Info.ToModel(dr));
                }
                return list;
            }
        }
    }
}
