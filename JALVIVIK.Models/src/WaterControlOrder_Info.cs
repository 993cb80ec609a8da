/*
 * Converts rows of the WaterControlOrder_Info table into serializable order models. Each model
 * carries order, payment, refund and balance values. ToModel follows the same guarded
 * column-by-column copy as the fail-record model, and ToList applies it to each row of a
 * DataTable. Every numeric and date property declared here is nullable, so a column that is absent
 * or holds a database null leaves the property null rather than zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using JALVIVIK.Models;
using JALVIVIK.Attribute;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Each TableColumn name matches the hard-coded string that ToModel reads from the DataRow.
    /// Renaming a column in only one of the two places makes ToModel skip it without error.
    /// </summary>
    [DataContract(Name = "WaterControlOrder_Info")]
    [Serializable]
	[TableName("WaterControlOrder_Info")]
	public class WaterControlOrder_Info : AbsModel
	{
        #region Model

        /// <summary>
        /// 门店ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID
        {
            set;
            get;
        }
        /// <summary>
        /// 卡ID
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID
        {
            set;
            get;
        }
        /// <summary>
        /// A database null arrives here as "", not null, because DBNull.Value passes the != null
        /// check in ToModel and its ToString() is empty.
        /// </summary>
        [DataMember]
        [TableColumn("MemberCardNo")]
        public string MemberCardNo
        {
            set;
            get;
        }
        /// <summary>
        /// 终端号
        /// </summary>
        [DataMember]
        [TableColumn("TerminalCode")]
        public string TerminalCode
        {
            set;
            get;
        }
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        [TableColumn("OrderNo")]
        public string OrderNo
        {
            set;
            get;
        }
        /// <summary>
        /// 该字段用于存储用户实际购买的金额
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount
        {
            // ToModel reads Amount, DiscountAmount and PayAmount independently. No arithmetic
            // relation between them is computed or enforced in this class.
            set;
            get;
        }
        /// <summary>
        /// 该字段用于存储优惠了的金额
        /// </summary>
        [DataMember]
        [TableColumn("DiscountAmount")]
        public decimal? DiscountAmount
        {
            set;
            get;
        }
        /// <summary>
        /// 用于存储设备消费的时长
        /// </summary>
        [DataMember]
        [TableColumn("PurchaseDuration")]
        public decimal? PurchaseDuration
        {
            // A decimal, so a fractional duration such as "1.5" survives decimal.Parse in ToModel
            // without being rounded.
            set;
            get;
        }
        /// <summary>
        /// 此处的订单状态为商家订单处理状态：0未处理；1已处理；
        /// </summary>
        [DataMember]
        [TableColumn("OrderState")]
        public int? OrderState
        {
            // ToModel stores any integer the column holds. Nothing here limits it to the two
            // states listed.
            set;
            get;
        }
        [DataMember]
        [TableColumn("OrderTime")]
        public DateTime? OrderTime
        {
            set;
            get;
        }
        /// <summary>
        /// 此处只的是交易款项状态：0未支付；1已支付
        /// </summary>
        [DataMember]
        [TableColumn("PayState")]
        public int? PayState
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("PayAmount")]
        public decimal? PayAmount
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("PayOrderNo")]
        public string PayOrderNo
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("PayTime")]
        public DateTime? PayTime
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("PayType")]
        public int? PayType
        {
            // An int? here, parsed with int.Parse, so non-integer text in the column throws. The
            // fail-record model keeps its PayType as a string instead.
            set;
            get;
        }
        [DataMember]
        [TableColumn("ReturnOrderNo")]
        public string ReturnOrderNo
        {
            // ReturnOrderNo, ReturnAmount and ReturnTime are each read on their own. A row may
            // fill some of them and leave the rest null.
            set;
            get;
        }
        [DataMember]
        [TableColumn("ReturnAmount")]
        public decimal? ReturnAmount
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("ReturnTime")]
        public DateTime? ReturnTime
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("Balance")]
        public decimal? Balance
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("Subsidies")]
        public decimal? Subsidies
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("GiftBalance")]
        public decimal? GiftBalance
        {
            set;
            get;
        }
        [DataMember]
        [TableColumn("SurplusTimes")]
        public int? SurplusTimes
        {
            set;
            get;
        }
        /// <summary>
        /// 0代表支付页面传过来带正百分比,1带负百分比
        /// </summary>
        [DataMember]
        [TableColumn("OrderType")]
        public int? OrderType
        {
            // ToModel does not restrict OrderType to 0 or 1. Any integer in the column is stored.
            set;
            get;
        }
        #endregion Model

        /// <summary>
        /// Never returns null. For example, a row whose table has only OrderNo = "A1" and PayState
        /// = 1 gives a model with OrderNo "A1", PayState 1 and every other property declared here
        /// null. Columns.Contains prevents a missing column from throwing, while the != null test
        /// lets DBNull through to the empty-text checks.
        /// </summary>
        public static WaterControlOrder_Info ToModel(DataRow dr)
        {
            WaterControlOrder_Info model = new WaterControlOrder_Info();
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
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    model.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null)
                {
                    model.OrderNo = dr["OrderNo"].ToString();
                }
                // Numeric columns are skipped when their text is empty, which is how a database
                // null leaves the property null. Text that does not parse in the current culture
                // makes Parse throw, which aborts the whole row.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountAmount") && dr["DiscountAmount"] != null && !string.IsNullOrEmpty(dr["DiscountAmount"].ToString()))
                {
                    model.DiscountAmount = decimal.Parse(dr["DiscountAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("PurchaseDuration") && dr["PurchaseDuration"] != null && !string.IsNullOrEmpty(dr["PurchaseDuration"].ToString()))
                {
                    model.PurchaseDuration = decimal.Parse(dr["PurchaseDuration"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderState") && dr["OrderState"] != null && !string.IsNullOrEmpty(dr["OrderState"].ToString()))
                {
                    model.OrderState = int.Parse(dr["OrderState"].ToString());
                }
                // Dates are parsed from the value's ToString(). A DateTime column goes through the
                // current culture's default format, which has no fractional seconds, so
                // milliseconds are dropped. This applies to OrderTime, PayTime, ReturnTime,
                // CreateDate and ModifyDate.
                if (dr.Table.Columns.Contains("OrderTime") && dr["OrderTime"] != null && !string.IsNullOrEmpty(dr["OrderTime"].ToString()))
                {
                    model.OrderTime = DateTime.Parse(dr["OrderTime"].ToString());
                }
                if (dr.Table.Columns.Contains("PayState") && dr["PayState"] != null && !string.IsNullOrEmpty(dr["PayState"].ToString()))
                {
                    model.PayState = int.Parse(dr["PayState"].ToString());
                }
                if (dr.Table.Columns.Contains("PayAmount") && dr["PayAmount"] != null && !string.IsNullOrEmpty(dr["PayAmount"].ToString()))
                {
                    model.PayAmount = decimal.Parse(dr["PayAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("PayOrderNo") && dr["PayOrderNo"] != null)
                {
                    model.PayOrderNo = dr["PayOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PayTime") && dr["PayTime"] != null && !string.IsNullOrEmpty(dr["PayTime"].ToString()))
                {
                    model.PayTime = DateTime.Parse(dr["PayTime"].ToString());
                }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null && !string.IsNullOrEmpty(dr["PayType"].ToString()))
                {
                    model.PayType = int.Parse(dr["PayType"].ToString());
                }
                if (dr.Table.Columns.Contains("ReturnOrderNo") && dr["ReturnOrderNo"] != null)
                {
                    model.ReturnOrderNo = dr["ReturnOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("ReturnAmount") && dr["ReturnAmount"] != null && !string.IsNullOrEmpty(dr["ReturnAmount"].ToString()))
                {
                    model.ReturnAmount = decimal.Parse(dr["ReturnAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("ReturnTime") && dr["ReturnTime"] != null && !string.IsNullOrEmpty(dr["ReturnTime"].ToString()))
                {
                    model.ReturnTime = DateTime.Parse(dr["ReturnTime"].ToString());
                }
                if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && !string.IsNullOrEmpty(dr["Balance"].ToString()))
                {
                    model.Balance = decimal.Parse(dr["Balance"].ToString());
                }
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    model.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && !string.IsNullOrEmpty(dr["GiftBalance"].ToString()))
                {
                    model.GiftBalance = decimal.Parse(dr["GiftBalance"].ToString());
                }
                if (dr.Table.Columns.Contains("SurplusTimes") && dr["SurplusTimes"] != null && !string.IsNullOrEmpty(dr["SurplusTimes"].ToString()))
                {
                    model.SurplusTimes = int.Parse(dr["SurplusTimes"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderType") && dr["OrderType"] != null && !string.IsNullOrEmpty(dr["OrderType"].ToString()))
                {
                    model.OrderType = int.Parse(dr["OrderType"].ToString());
                }
                // These members are declared outside this class. IsEnabled uses decimal.Parse, so
                // the column needs numeric text.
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
        /// Returns null, not an empty list, for a null or row-less table, so callers must test for
        /// null. Otherwise it returns one model per row, in row order, and any parse error in a row
        /// propagates out of the call.
        /// </summary>
        public static IList<WaterControlOrder_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<WaterControlOrder_Info> modelList = new List<WaterControlOrder_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
