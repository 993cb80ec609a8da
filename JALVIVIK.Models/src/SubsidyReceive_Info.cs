/*
 * Turns database rows for subsidy receipts into SubsidyReceive_Info objects that can also be sent
 * as data contracts. ToList walks the rows of a DataTable and hands each one to ToModel. ToModel
 * copies only the columns present in the row's table, so a query that selects only some columns
 * still maps. Text columns are copied through ToString, while number and date columns are parsed
 * from their text and skipped when it is empty. ID, IsEnabled, CreateBy, CreateDate, ModifyBy,
 * ModifyDate and Remarks are set on members not declared here, so they come from AbsModel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Each TableColumn string is the same column name ToModel looks up in the row, so renaming a
    /// column means changing both the attribute and the matching lookup.
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("SubsidyReceive_Info")]
    public class SubsidyReceive_Info  : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberID")]
        public string MemberID { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberCardNo")]
        public string MemberCardNo { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Amount")]
        public decimal? Amount { get; set; }
        /// <summary>
        /// Not nullable, so a missing column or an empty value leaves it at 0 rather than null.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SubsidyMode")]
        public int SubsidyMode { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SubsidyTime")]
        public DateTime? SubsidyTime { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SubsidyContent")]
        public string SubsidyContent { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ReceiveTime")]
        public DateTime? ReceiveTime { get; set; }
        public static SubsidyReceive_Info ToModel(DataRow dr)
        {
            SubsidyReceive_Info model = new SubsidyReceive_Info();
            // A null row gives back a model with every property at its default instead of
            // throwing.
            if (dr != null)
            {
                // A database NULL arrives as DBNull.Value, which passes the null check and prints
                // as an empty string, so text properties hold "" for NULL cells rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    model.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                // The empty-text test is what skips DBNull for number and date columns, because
                // Parse would throw on "". Text that is not a number still throws a
                // FormatException out of ToModel.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    // The value goes to text and back in the current culture both ways, so 12.50
                    // becomes "12.50" and parses to 12.50 again.
                    model.Amount =decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("SubsidyMode") && dr["SubsidyMode"] != null && !string.IsNullOrEmpty(dr["SubsidyMode"].ToString()))
                {
                    model.SubsidyMode = int.Parse(dr["SubsidyMode"].ToString());
                }
                if (dr.Table.Columns.Contains("SubsidyTime") && dr["SubsidyTime"] != null && !string.IsNullOrEmpty(dr["SubsidyTime"].ToString()))
                {
                    // When the cell holds a DateTime, its default text form has no fractional
                    // seconds, so 10:15:30.250 comes back as 10:15:30.
                    model.SubsidyTime =DateTime.Parse(dr["SubsidyTime"].ToString());
                }
                if (dr.Table.Columns.Contains("SubsidyContent") && dr["SubsidyContent"] != null)
                {
                    model.SubsidyContent = dr["SubsidyContent"].ToString();
                }
                if (dr.Table.Columns.Contains("ReceiveTime") && dr["ReceiveTime"] != null && !string.IsNullOrEmpty(dr["ReceiveTime"].ToString()))
                {
                    model.ReceiveTime =DateTime.Parse(dr["ReceiveTime"].ToString());
                }
                // IsEnabled goes through decimal.Parse, so the cell text must be numeric: "1"
                // gives 1, while "True" throws.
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
        public static IList<SubsidyReceive_Info> ToList(DataTable dt)
        {
            // A null table or a table with no rows returns null, not an empty list, so callers
            // must test for null before they iterate.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<SubsidyReceive_Info> list = new List<SubsidyReceive_Info>();
                // Rows are mapped in table order, one model per row. A parse failure in any row
                // aborts the whole call, and no partial list is returned.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(SubsidyReceive_Info.ToModel(dr));
                }
                return list;
            }
        }
    }
}
