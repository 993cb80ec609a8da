/*
 * Turns ADO.NET query results into order objects for the OrderingOrders_Info table. The TableName
 * and TableColumn attributes tie the class and each property to a table or column name, and
 * DataContract and DataMember mark them for serialization. ToList walks a DataTable's rows in
 * order and passes each one to ToModel. ToModel copies only the columns the row actually has,
 * converting text to decimal, int or DateTime with the Parse methods. A column missing from the
 * query leaves its property null, so a partial SELECT gives a partly filled order instead of an
 * error.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 订餐模块-订餐订单信息表 
    /// </summary>
    [DataContract]
    [TableName("OrderingOrders_Info")]
    [Serializable]
    public class OrderingOrders_Info : JALVIVIK.Models.AbsModel
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public OrderingOrders_Info()
        { }
        #endregion

        #region 实体
        #region 实体成员
        #region MerchantID
        /// <summary>
        /// 商家ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        #endregion

        #region MemberID
        /// <summary>
        /// 成员ID
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID { get; set; }
        #endregion

        #region Amount
        /// <summary>
        /// 金额
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount { get; set; }
        #endregion

        #region DecAmount
        /// <summary>
        /// 扣除总金额
        /// </summary>
        [DataMember]
        [TableColumn("DecAmount")]
        public decimal? DecAmount { get; set; }
        #endregion

        #region DecSubsidiesAmount
        /// <summary>
        /// 扣除补贴金额
        /// </summary>
        [DataMember]
        [TableColumn("DecSubsidiesAmount")]
        public decimal? DecSubsidiesAmount { get; set; }
        #endregion

        #region DecGiftAmount
        /// <summary>
        /// 扣除赠送金额
        /// </summary>
        [DataMember]
        [TableColumn("DecGiftAmount")]
        public decimal? DecGiftAmount { get; set; }
        #endregion

        #region IncAmount
        /// <summary>
        /// Nullable amount mapped to the IncAmount column; ToModel leaves it null when the column
        /// is absent or holds a database NULL, and parses it with decimal.Parse otherwise.
        /// </summary>
        [DataMember]
        [TableColumn("IncAmount")]
        public decimal? IncAmount { get; set; }
        #endregion

        #region IncSubsidiesAmount
        /// <summary>
        /// Nullable amount mapped to the IncSubsidiesAmount column, filled by ToModel with the same
        /// empty-check-then-parse rule as the other decimal columns.
        /// </summary>
        [DataMember]
        [TableColumn("IncSubsidiesAmount")]
        public decimal? IncSubsidiesAmount { get; set; }
        #endregion

        #region IncGiftAmount
        /// <summary>
        /// Nullable amount mapped to the IncGiftAmount column; like every nullable value here, null
        /// means the reader found no column or an empty value, not zero.
        /// </summary>
        [DataMember]
        [TableColumn("IncGiftAmount")]
        public decimal? IncGiftAmount { get; set; }
        #endregion

        #region PayState
        /// <summary>
        /// 支付状态 1.未支付 2.成功支付
        /// </summary>
        [DataMember]
        [TableColumn("PayState")]
        public int? PayState { get; set; }
        #endregion

        #region PayType
        /// <summary>
        /// 支付方式 1.现金 2.支付宝 3 智付钱包
        /// </summary>
        [DataMember]
        [TableColumn("PayType")]
        public int? PayType { get; set; }
        #endregion

        #region OrderNo
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        [TableColumn("OrderNo")]
        public string OrderNo { get; set; }
        #endregion

        #region PayOrderNo
        /// <summary>
        /// 支付订单号
        /// </summary>
        [DataMember]
        [TableColumn("PayOrderNo")]
        public string PayOrderNo { get; set; }
        #endregion

        #region PayTime
        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember]
        [TableColumn("PayTime")]
        public DateTime? PayTime { get; set; }
        #endregion

        #region RefundAmount
        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember]
        [TableColumn("RefundAmount")]
        public decimal? RefundAmount { get; set; }
        #endregion

        #region RefundOrderNo
        /// <summary>
        /// 退款订单号
        /// </summary>
        [DataMember]
        [TableColumn("RefundOrderNo")]
        public string RefundOrderNo { get; set; }
        #endregion

        #region RefundTime
        /// <summary>
        /// 退款支付时间
        /// </summary>
        [DataMember]
        [TableColumn("RefundTime")]
        public DateTime? RefundTime { get; set; }
        #endregion

        #region MealMode
        /// <summary>
        /// 到店取餐 2.快递
        /// </summary>
        [DataMember]
        [TableColumn("MealMode")]
        public int? MealMode { get; set; }
        #endregion

        #region ContactsUser
        /// <summary>
        /// 联系人
        /// </summary>
        [DataMember]
        [TableColumn("ContactsUser")]
        public string ContactsUser { get; set; }
        #endregion

        #region ContactsPhp
        /// <summary>
        /// 联系电话
        /// </summary>
        [DataMember]
        [TableColumn("ContactsPhp")]
        public string ContactsPhp { get; set; }
        #endregion

        #region DeliveryAddress
        /// <summary>
        /// 配送地址
        /// </summary>
        [DataMember]
        [TableColumn("DeliveryAddress")]
        public string DeliveryAddress { get; set; }
        #endregion

        #region PackingFee
        /// <summary>
        /// 打包费
        /// </summary>
        [DataMember]
        [TableColumn("PackingFee")]
        public decimal? PackingFee { get; set; }
        #endregion

        #region DeliveryFee
        /// <summary>
        /// 配送费
        /// </summary>
        [DataMember]
        [TableColumn("DeliveryFee")]
        public decimal? DeliveryFee { get; set; }
        #endregion

        #region Notes
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        [TableColumn("Notes")]
        public string Notes { get; set; }
        #endregion

        #endregion
        #endregion

        #region 方法

        /// <summary>
        /// 表转换实体
        /// </summary>
        /// <param name="dr">表信息</param>
        /// <returns></returns>
        public static OrderingOrders_Info ToModel(DataRow dr)
        {
            // The model is created before the null check, so a null row returns an object with
            // every property at its default instead of returning null.
            OrderingOrders_Info model = new OrderingOrders_Info();
            // With a null row the whole block is skipped and the empty model is returned; callers
            // cannot tell it apart from a row whose columns were all missing.
            if (dr != null)
            {
                #region 转换
                // Columns.Contains lets the same reader serve queries that select only some
                // columns. A database NULL arrives as DBNull.Value, not null, so the second test
                // passes for it. For the text columns that means a NULL becomes an empty string
                // rather than staying null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                { model.ID = dr["ID"].ToString(); }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                { model.MerchantID = dr["MerchantID"].ToString(); }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                { model.MemberID = dr["MemberID"].ToString(); }
                // Numeric columns add the IsNullOrEmpty test because DBNull.ToString() returns an
                // empty string; that filters out database NULLs before parsing. For example, a
                // stored 12.50 becomes the text "12.50" and then 12.50m. decimal.Parse uses the
                // current culture, and text it cannot read throws a FormatException that stops the
                // whole conversion.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                { model.Amount = decimal.Parse(dr["Amount"].ToString()); }
                if (dr.Table.Columns.Contains("DecAmount") && dr["DecAmount"] != null && !string.IsNullOrEmpty(dr["DecAmount"].ToString()))
                { model.DecAmount = decimal.Parse(dr["DecAmount"].ToString()); }
                if (dr.Table.Columns.Contains("DecSubsidiesAmount") && dr["DecSubsidiesAmount"] != null && !string.IsNullOrEmpty(dr["DecSubsidiesAmount"].ToString()))
                { model.DecSubsidiesAmount = decimal.Parse(dr["DecSubsidiesAmount"].ToString()); }
                if (dr.Table.Columns.Contains("DecGiftAmount") && dr["DecGiftAmount"] != null && !string.IsNullOrEmpty(dr["DecGiftAmount"].ToString()))
                { model.DecGiftAmount = decimal.Parse(dr["DecGiftAmount"].ToString()); }
                // The three Inc columns follow the Dec columns and use the same pattern, so each
                // amount stays independent: a NULL in one leaves only that property null.
                if (dr.Table.Columns.Contains("IncAmount") && dr["IncAmount"] != null && !string.IsNullOrEmpty(dr["IncAmount"].ToString()))
                { model.IncAmount = decimal.Parse(dr["IncAmount"].ToString()); }
                if (dr.Table.Columns.Contains("IncSubsidiesAmount") && dr["IncSubsidiesAmount"] != null && !string.IsNullOrEmpty(dr["IncSubsidiesAmount"].ToString()))
                { model.IncSubsidiesAmount = decimal.Parse(dr["IncSubsidiesAmount"].ToString()); }
                if (dr.Table.Columns.Contains("IncGiftAmount") && dr["IncGiftAmount"] != null && !string.IsNullOrEmpty(dr["IncGiftAmount"].ToString()))
                { model.IncGiftAmount = decimal.Parse(dr["IncGiftAmount"].ToString()); }
                // The parse accepts any integer, so codes other than the 1 and 2 documented on
                // PayState pass through unchecked. A non-integer text such as "1.0" makes
                // Int32.Parse throw.
                if (dr.Table.Columns.Contains("PayState") && dr["PayState"] != null && !string.IsNullOrEmpty(dr["PayState"].ToString()))
                { model.PayState = Int32.Parse(dr["PayState"].ToString()); }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null && !string.IsNullOrEmpty(dr["PayType"].ToString()))
                { model.PayType = Int32.Parse(dr["PayType"].ToString()); }
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null)
                { model.OrderNo = dr["OrderNo"].ToString(); }
                if (dr.Table.Columns.Contains("PayOrderNo") && dr["PayOrderNo"] != null)
                { model.PayOrderNo = dr["PayOrderNo"].ToString(); }
                // The DateTime is turned into text and parsed back, both under the current
                // culture, so the value survives the round trip only while that culture does not
                // change between the two calls.
                if (dr.Table.Columns.Contains("PayTime") && dr["PayTime"] != null && !string.IsNullOrEmpty(dr["PayTime"].ToString()))
                { model.PayTime = DateTime.Parse(dr["PayTime"].ToString()); }
                if (dr.Table.Columns.Contains("RefundAmount") && dr["RefundAmount"] != null && !string.IsNullOrEmpty(dr["RefundAmount"].ToString()))
                { model.RefundAmount = decimal.Parse(dr["RefundAmount"].ToString()); }
                if (dr.Table.Columns.Contains("RefundOrderNo") && dr["RefundOrderNo"] != null)
                { model.RefundOrderNo = dr["RefundOrderNo"].ToString(); }
                // RefundTime is read independently of RefundAmount and RefundOrderNo. Any of the
                // three can be null or empty while the others are set.
                if (dr.Table.Columns.Contains("RefundTime") && dr["RefundTime"] != null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                { model.RefundTime = DateTime.Parse(dr["RefundTime"].ToString()); }
                // MealMode is parsed like PayState and PayType, so any integer is kept even though
                // its comment documents only the value 2.
                if (dr.Table.Columns.Contains("MealMode") && dr["MealMode"] != null && !string.IsNullOrEmpty(dr["MealMode"].ToString()))
                { model.MealMode = Int32.Parse(dr["MealMode"].ToString()); }
                if (dr.Table.Columns.Contains("ContactsUser") && dr["ContactsUser"] != null)
                { model.ContactsUser = dr["ContactsUser"].ToString(); }
                if (dr.Table.Columns.Contains("ContactsPhp") && dr["ContactsPhp"] != null)
                { model.ContactsPhp = dr["ContactsPhp"].ToString(); }
                if (dr.Table.Columns.Contains("DeliveryAddress") && dr["DeliveryAddress"] != null)
                { model.DeliveryAddress = dr["DeliveryAddress"].ToString(); }
                // The fee columns use the same decimal rule. A database NULL leaves the fee null
                // rather than 0, so code that sums fees must handle null.
                if (dr.Table.Columns.Contains("PackingFee") && dr["PackingFee"] != null && !string.IsNullOrEmpty(dr["PackingFee"].ToString()))
                { model.PackingFee = decimal.Parse(dr["PackingFee"].ToString()); }
                if (dr.Table.Columns.Contains("DeliveryFee") && dr["DeliveryFee"] != null && !string.IsNullOrEmpty(dr["DeliveryFee"].ToString()))
                { model.DeliveryFee = decimal.Parse(dr["DeliveryFee"].ToString()); }
                if (dr.Table.Columns.Contains("Notes") && dr["Notes"] != null)
                { model.Notes = dr["Notes"].ToString(); }
                // IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks are assigned
                // to base-class members, not to properties declared in this class. IsEnabled is
                // read with decimal.Parse, so a value such as "1" becomes 1m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                { model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString()); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                { model.CreateBy = dr["CreateBy"].ToString(); }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                { model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString()); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                { model.ModifyBy = dr["ModifyBy"].ToString(); }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                { model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString()); }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                { model.Remarks = dr["Remarks"].ToString(); }
                #endregion
            }
            // The returned model reflects only the columns the row carried; nothing here checks
            // that required values such as OrderNo or MerchantID were present.
            return model;
        }

        /// <summary>
        /// 表转换实体
        /// </summary>
        /// <param name="dt">表信息</param>
        /// <returns></returns>
        public static IList<OrderingOrders_Info> ToList(DataTable dt)
        {
            // A null table and a table with zero rows both give null rather than an empty list, so
            // callers must null-check before iterating or reading Count.
            if (null == dt || dt.Rows.Count == 0)
            { return null; }
            else
            {
                // The list is sized from nothing and grows as rows are added; its final Count
                // always equals dt.Rows.Count, for example 3 rows give 3 orders.
                List<OrderingOrders_Info> modelList = new List<OrderingOrders_Info>();
                // Rows are visited in the table's order, so the list keeps whatever ordering the
                // query produced.
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row goes through ToModel, so a parse failure in any one row throws and
                    // no partial list is returned.
                    modelList.Add(ToModel(dr));
                }
                // The concrete List is returned through the IList interface.
                return modelList;
            }
        }
        #endregion
    }
}
