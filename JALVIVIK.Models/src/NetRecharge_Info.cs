/*
 * Turns rows of the online recharge table into NetRecharge_Info entities. Each entity records a
 * member's top-up order for a merchant: the amount; the payment state, type, gateway order number
 * and time; and the refund amount, order number and time. ToList runs every row of a DataTable
 * through ToModel, which fills each property whose column is present. ToModel leaves nullable
 * amounts, states and times null when the column is NULL, so a record with no stored PayTime or
 * RefundTime keeps null there rather than a default date. Audit fields inherited from AbsModel are
 * filled in the same pass.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;
using System.Linq;
 
namespace JALVIVIK.Models
{
    /// <summary>
    /// 网上充值信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("NetRecharge_Info")]
    public class NetRecharge_Info:AbsModel
    {
        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        [TableColumn("OrderNo")]
        public string OrderNo { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount { get; set; }
        /// <summary>
        /// 支付状态
        /// </summary>
        [DataMember]
        [TableColumn("PayState")]
        public int? PayState { get; set; }
        /// <summary>
        /// 网关订单号
        /// </summary>
        [DataMember]
        [TableColumn("PayOrderNo")]
        public string PayOrderNo { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember]
        [TableColumn("PayTime")]
        public DateTime? PayTime { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        [DataMember]
        [TableColumn("PayType")]
        public int? PayType { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember]
        [TableColumn("RefundAmount")]
        public decimal? RefundAmount { get; set; }
        /// <summary>
        /// 退款订单号
        /// </summary>
        [DataMember]
        [TableColumn("RefundOrderNo")]
        public string RefundOrderNo { get; set; }
        /// <summary>
        /// 退款时间
        /// </summary>
        [DataMember]
        [TableColumn("RefundTime")]
        public DateTime? RefundTime { get; set; }
 
        /// <summary>
        /// 转换成实体
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        public static NetRecharge_Info ToModel(DataRow dr)
        {
            // A null row still produces an entity, with every property declared here left null.
            NetRecharge_Info model = new NetRecharge_Info();
            if (dr != null)
            {
                // Each Contains check lets a query return only some columns without the indexer
                // throwing ArgumentException. A NULL text column arrives as DBNull.Value, passes
                // the != null test, and gives "" rather than null.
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
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null)
                {
                    // OrderNo, PayOrderNo and RefundOrderNo are taken as text without parsing, so
                    // their exact text form reaches the entity.
                    model.OrderNo = dr["OrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    // Amount round-trips through current-culture text. A stored 50.00 becomes
                    // "50.00" and parses to 50.00m, while NULL is filtered by IsNullOrEmpty and
                    // stays null.
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("PayState") && dr["PayState"] != null && !string.IsNullOrEmpty(dr["PayState"].ToString()))
                {
                    // PayState must be whole-number text such as "1". The code maps the number but
                    // attaches no meaning to particular states.
                    model.PayState = int.Parse(dr["PayState"].ToString());
                }
                if (dr.Table.Columns.Contains("PayOrderNo") && dr["PayOrderNo"] != null)
                {
                    model.PayOrderNo = dr["PayOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PayTime") && dr["PayTime"] != null && !string.IsNullOrEmpty(dr["PayTime"].ToString()))
                {
                    // PayTime is parsed from the text DateTime produced under the same culture, so
                    // the round trip is consistent within one call. A NULL time leaves the
                    // property null.
                    model.PayTime = DateTime.Parse(dr["PayTime"].ToString());
                }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null && !string.IsNullOrEmpty(dr["PayType"].ToString()))
                {
                    // PayType follows the same whole-number rule as PayState. Text with a
                    // fractional part makes int.Parse throw.
                    model.PayType = int.Parse(dr["PayType"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundAmount") && dr["RefundAmount"] != null && !string.IsNullOrEmpty(dr["RefundAmount"].ToString()))
                {
                    // RefundAmount is read on its own, and nothing here relates it to Amount or
                    // PayState.
                    model.RefundAmount = decimal.Parse(dr["RefundAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundOrderNo") && dr["RefundOrderNo"] != null)
                {
                    model.RefundOrderNo = dr["RefundOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("RefundTime") && dr["RefundTime"] != null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                {
                    // RefundTime mirrors PayTime: a NULL keeps null, and any other text must parse
                    // as a date under the current culture.
                    model.RefundTime = DateTime.Parse(dr["RefundTime"].ToString());
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    // IsEnabled must be numeric text for decimal.Parse. A NULL leaves the base
                    // property untouched.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    // The audit dates use the same DateTime.Parse round trip as PayTime and
                    // RefundTime.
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
        /// A null table or one with no rows returns null, not an empty list, so callers must
        /// null-check first.
        /// </summary>
        public static IList<NetRecharge_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                IList<NetRecharge_Info> modelList = new List<NetRecharge_Info>();
                // Rows map in table order, one entity each. A parse exception in any row leaves
                // the method and discards the partly built list.
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }
    }
}
