/*
 * Maps rows about QR-code payments into SweepCode_Info objects. The rows carry the terminal, the
 * order, the payment state, the buyer and the refund. ToList passes each DataTable row to ToModel.
 * ToModel fills a property only when its column exists, so a query may select any subset of
 * columns. String columns are copied as text, and amounts, states, types and times are parsed from
 * text and left null when the text is empty. The audit and ID fields come from the inherited
 * AbsModel members, and this class fills them in the same way.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// The TableColumn names match the strings ToModel reads from the row. A property added here
    /// also needs its own block in ToModel, or it stays unset when read from a DataTable.
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("SweepCode_Info")]
    public class SweepCode_Info  : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberID")]
        public string MemberID { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalNo")]
        public string TerminalNo { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("QRCode")]
        public string QRCode { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("OrderNo")]
        public string OrderNo { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Amount")]
        public decimal? Amount { get; set; }
        /// <summary>
        /// Nullable, so a missing column or a NULL cell leaves PayState null. That is kept apart
        /// from a stored 0.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("PayState")]
        public int? PayState { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("PayOrderNo")]
        public string PayOrderNo { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("PayTime")]
        public DateTime? PayTime { get; set; }
        /// <summary>
        /// Nullable int like PayState and filled the same way: the empty text of a NULL cell is
        /// skipped, and anything else goes through int.Parse.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("PayType")]
        public int? PayType { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("BuyerUserId")]
        public string BuyerUserId { get; set; }
        /// <summary>
        /// Parsed separately from Amount. A row with a refund column but no refund value leaves
        /// this null, not 0.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("RefundAmount")]
        public decimal? RefundAmount { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("RefundOrderNo")]
        public string RefundOrderNo { get; set; }
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("RefundTime")]
        public DateTime? RefundTime { get; set; }
        public static SweepCode_Info ToModel(DataRow dr)
        {
            SweepCode_Info model = new SweepCode_Info();
            // With a null row the model comes back with every property empty or null, and no
            // exception is thrown.
            if (dr != null)
            {
                // DBNull.Value is not null and prints as "", so every string property here becomes
                // "" for a NULL cell, never null.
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
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
                // QRCode and OrderNo are copied as text without trimming or checks, so the row's
                // value is stored exactly as printed.
                if (dr.Table.Columns.Contains("QRCode") && dr["QRCode"] != null)
                {
                    model.QRCode = dr["QRCode"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null)
                {
                    model.OrderNo = dr["OrderNo"].ToString();
                }
                // The empty-text test is the guard against DBNull; without it decimal.Parse("")
                // would throw. Non-numeric text still throws a FormatException from ToModel.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount =decimal.Parse(dr["Amount"].ToString());
                }
                // int.Parse takes only whole numbers: a cell printing "2" gives 2, while "2.0"
                // throws.
                if (dr.Table.Columns.Contains("PayState") && dr["PayState"] != null && !string.IsNullOrEmpty(dr["PayState"].ToString()))
                {
                    model.PayState = int.Parse(dr["PayState"].ToString());
                }
                if (dr.Table.Columns.Contains("PayOrderNo") && dr["PayOrderNo"] != null)
                {
                    model.PayOrderNo = dr["PayOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PayTime") && dr["PayTime"] != null && !string.IsNullOrEmpty(dr["PayTime"].ToString()))
                {
                    // The date is printed and reparsed in the current culture. A DateTime cell
                    // loses its fractional seconds, so 09:00:01.500 becomes 09:00:01.
                    model.PayTime =DateTime.Parse(dr["PayTime"].ToString());
                }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null && !string.IsNullOrEmpty(dr["PayType"].ToString()))
                {
                    model.PayType = int.Parse(dr["PayType"].ToString());
                }
                if (dr.Table.Columns.Contains("BuyerUserId") && dr["BuyerUserId"] != null)
                {
                    model.BuyerUserId = dr["BuyerUserId"].ToString();
                }
                // A refund amount of 5.00 prints as "5.00" and parses back to 5.00, since both
                // steps use the current culture.
                if (dr.Table.Columns.Contains("RefundAmount") && dr["RefundAmount"] != null && !string.IsNullOrEmpty(dr["RefundAmount"].ToString()))
                {
                    model.RefundAmount =decimal.Parse(dr["RefundAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundOrderNo") && dr["RefundOrderNo"] != null)
                {
                    model.RefundOrderNo = dr["RefundOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("RefundTime") && dr["RefundTime"] != null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                {
                    model.RefundTime =DateTime.Parse(dr["RefundTime"].ToString());
                }
                // IsEnabled is read with decimal.Parse, so the cell must print as a number such as
                // "1"; "True" throws.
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
        public static IList<SweepCode_Info> ToList(DataTable dt)
        {
            // A null table and an empty table both return null rather than an empty list, so
            // callers need a null check.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<SweepCode_Info> list = new List<SweepCode_Info>();
                // Models are added in row order. One bad value in any row throws, and the caller
                // gets no list at all.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(SweepCode_Info.ToModel(dr));
                }
                return list;
            }
        }
    }
}
