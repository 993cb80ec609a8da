/*
 * Maps rows of the CCBRefund_Info table onto a serializable model with a recharge ID, an amount
 * and a refund time, plus the audit fields inherited from AbsModel. ToModel reads one DataRow,
 * copying only the columns that exist and parsing the typed ones from their text. ToList applies
 * ToModel to each row of a DataTable.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 实体类CCBRefund_Info
    /// </summary>	
    [Serializable]
    [DataContract]
    [TableName("CCBRefund_Info")]
    public class CCBRefund_Info : AbsModel
    {
        #region Model
        [DataMember]
        [TableColumn("RechargeID")]
        public string RechargeID { get; set; }
        /// <summary>
        /// Nullable, so a refund row whose Amount cell is DBNull or absent leaves null instead of
        /// 0. RefundTime works the same way.
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount { get; set; }
        [DataMember]
        [TableColumn("RefundTime")]
        public DateTime? RefundTime { get; set; }
        #endregion

        /// <summary>
        /// A null row yields a blank model. Each column is copied only when the table contains it.
        /// A DBNull cell in a string column becomes "" because DBNull.ToString() returns an empty
        /// string.
        /// </summary>
        public static CCBRefund_Info ToModel(DataRow dr)
        {
            CCBRefund_Info model = new CCBRefund_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("RechargeID") && dr["RechargeID"] != null)
                {
                    model.RechargeID = dr["RechargeID"].ToString();
                }
                // The empty-text check skips DBNull before decimal.Parse. For example, "100.00"
                // gives 100.00m, while unparsable text throws FormatException.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundTime") && dr["RefundTime"] != null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                {
                    model.RefundTime = DateTime.Parse(dr["RefundTime"].ToString());
                }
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
            }
            return model;
        }

        /// <summary>
        /// Gives null for a null or zero-row table, so callers must handle null. Otherwise it
        /// returns one model per row in table order.
        /// </summary>
        public static IList<CCBRefund_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<CCBRefund_Info> list = new List<CCBRefund_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
