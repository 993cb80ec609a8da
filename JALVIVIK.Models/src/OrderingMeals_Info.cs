/*
 * Represents a meal booking row and converts DataRows into it. Most properties map to table
 * columns through column attributes. OrderingMealID also carries a ForeignKey attribute that
 * describes a left join to the dish table, and the dish number, name and price properties have no
 * column attribute of their own. Get-only Text properties turn the integer codes into Chinese
 * display labels. They have no DataMember attribute, so data-contract serialization leaves them
 * out, and they are recomputed on each read. ToModel copies one row, and ToList applies it to
 * every row of a table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
    /// <summary>
    /// { 订餐预定表 }
    /// </summary>
    [Serializable]
    [DataContract]
    [TableNameAttribute("OrderingMeals_Info")]
    public class OrderingMeals_Info : AbsModel
    {
        /// <summary>
        ///  商户ID
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        ///  客户ID
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MemberID")]
        public string MemberID { get; set; }

        /// <summary>
        ///  终端编号
        /// </summary>
        [DataMember]
        [TableColumnAttribute("TerminalNo")]
        public string TerminalNo { get; set; }

        /// <summary>
        ///  终端机器码
        /// </summary>
        [DataMember]
        [TableColumnAttribute("TerminalCode")]
        public string TerminalCode { get; set; }

        /// <summary>
        ///  订餐类型(0普通餐/1套餐)
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderingMtealsType")]
        public int? OrderingMtealsType { get; set; }
        /// <summary>
        /// Display label for OrderingMtealsType. Only 1 maps to the set-meal label. A value of 0,
        /// any other number, or null all give the regular label, so an unset type displays the same
        /// as 0.
        /// </summary>
        public string OrderingMtealsTypeText
        {
            get { return this.OrderingMtealsType == 1 ? "套餐" : "普通"; }
        }
        /// <summary>
        ///  餐类型(早中晚)
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MealType")]
        public int? MealType { get; set; }

        /// <summary>
        ///  订餐时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderingMtealsTime")]
        public DateTime? OrderingMtealsTime { get; set; }

        /// <summary>
        ///  收费类型(0订餐扣费/1取餐扣费)
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ChargingType")]
        public int? ChargingType { get; set; }
        /// <summary>
        /// Only ChargingType 1 yields the charge-on-pickup label. Null, 0 and every other value
        /// show charge-on-order, so this label cannot tell a missing value apart from 0.
        /// </summary>
        public string ChargingTypeText
        {
            get { return this.ChargingType == 1 ? "取餐扣费" : "订餐扣费"; }
        }

        /// <summary>
        ///  是否取餐(0未取餐/1已取餐/2取消订餐)
        /// </summary>
        [DataMember]
        [TableColumnAttribute("IsTakeMeals")]
        public int IsTakeMeals { get; set; }
        /// <summary>
        /// IsTakeMeals is a non-nullable int, so it defaults to 0, and a row without that column
        /// reads as not taken.
        /// </summary>
        public string IsTakeMealsText
        {
            get
            {
                // A value of 1 maps to taken and 2 to cancelled. A value of 0 and any unlisted
                // code, for example 3, fall through to the not-taken label.
                return IsTakeMeals == 1 ? "已取餐" : IsTakeMeals == 2 ? "取消订餐" : "未取餐";
            }
        }
        /// <summary>
        ///  取餐时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("TakeMealsTime")]
        public DateTime? TakeMealsTime { get; set; }

        /// <summary>
        ///  取消订餐时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("CancelTime")]
        public DateTime? CancelTime { get; set; }

        /// <summary>
        ///  支付总金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Amount")]
        public decimal? Amount { get; set; }

        /// <summary>
        ///  扣除账户金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("DecAmount")]
        public decimal? DecAmount { get; set; }

        /// <summary>
        ///  扣除补助金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("DecSubsidiesAmount")]
        public decimal? DecSubsidiesAmount { get; set; }

        /// <summary>
        ///  扣除赠送金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("DecGiftAmount")]
        public decimal? DecGiftAmount { get; set; }

        /// <summary>
        ///  余额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Balance")]
        public decimal? Balance { get; set; }

        /// <summary>
        ///  补助金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Subsidies")]
        public decimal? Subsidies { get; set; }

        /// <summary>
        ///  赠送金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("GiftBalance")]
        public decimal? GiftBalance { get; set; }

        /// <summary>
        ///  菜品编号(OrderingMeal_Info的Id)
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderingMealID")]
        [ForeignKey("OrderingMeal_Info",
                    "OrderingMealNo,OrderingMealName,OrderingMealAmount",
                    "ID", "left join", "oo")]
        public string OrderingMealID { get; set; }

        /// <summary>
        ///  菜品编号
        /// </summary>
        [DataMember]
        public int? OrderingMealNo { get; set; }

        /// <summary>
        ///  菜品名称
        /// </summary>
        [DataMember]
        public string OrderingMealName { get; set; }

        /// <summary>
        ///  菜品价格
        /// </summary>
        [DataMember]
        public decimal? OrderingMealAmount { get; set; }

        /// <summary>
        ///  支付状态
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PayState")]
        public int? PayState { get; set; }
        /// <summary>
        /// Maps PayState 0 through 4 to labels for unpaid, paid, cancelled order, refunded and
        /// partly refunded. Null or any other value returns an empty string, so a blank display
        /// means the code is unset or outside 0 through 4.
        /// </summary>
        public string PayStateText
        {
            get
            {
                // A switch on the nullable int matches a case constant only when a value is
                // present, so null skips every case and reaches the final return.
                switch (this.PayState)
                {
                    case 0:
                        return "未支付";
                    case 1:
                        return "已支付";
                    case 2:
                        return "取消订单";
                    case 3:
                        return "已退款";
                    case 4:
                        return "部分退款";
                }
                return "";
            }
        }
        /// <summary>
        ///  支付类型
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PayType")]
        public int? PayType { get; set; }

        /// <summary>
        /// Maps PayType 0 through 3 to the account, WeChat, Alipay and a fourth channel label. As
        /// with PayStateText, null or an unlisted code gives an empty string.
        /// </summary>
        public string PayTypeText
        {
            get
            {
                switch (this.PayType)
                {
                    case 0:
                        return "账户";
                    case 1:
                        return "微信";
                    case 2:
                        return "支付宝";
                    case 3:
                        return "扫呗";

                }
                return "";
            }
        }

        /// <summary>
        ///  商户订单号
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderNo")]
        public string OrderNo { get; set; }

        /// <summary>
        ///  第三方订单号
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PayOrderNo")]
        public string PayOrderNo { get; set; }

        /// <summary>
        ///  支付时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PayTime")]
        public DateTime? PayTime { get; set; }

        /// <summary>
        ///  退款金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("RefundAmount")]
        public decimal? RefundAmount { get; set; }

        /// <summary>
        ///  退款订单号
        /// </summary>
        [DataMember]
        [TableColumnAttribute("RefundOrderNo")]
        public string RefundOrderNo { get; set; }

        /// <summary>
        ///  退款时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("RefundTime")]
        public DateTime? RefundTime { get; set; }

        /// <summary>
        ///  取餐方式
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MealMode")]
        public int? MealMode { get; set; }

        /// <summary>
        ///  联系人
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ContactsUser")]
        public string ContactsUser { get; set; }

        /// <summary>
        ///  联系电话
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ContactsPhp")]
        public string ContactsPhp { get; set; }

        /// <summary>
        ///  收货地址
        /// </summary>
        [DataMember]
        [TableColumnAttribute("DeliveryAddress")]
        public string DeliveryAddress { get; set; }

        /// <summary>
        ///  餐盒费
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PackingFee")]
        public decimal? PackingFee { get; set; }

        /// <summary>
        ///  外送费
        /// </summary>
        [DataMember]
        [TableColumnAttribute("DeliveryFee")]
        public decimal? DeliveryFee { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Notes")]
        public string Notes { get; set; }
        /// <summary>
        /// The model is created before the null check, so a null row yields an object with all
        /// defaults, including IsTakeMeals 0. Each column is guarded by Columns.Contains, so a
        /// query that leaves out a column leaves the property at its default instead of failing on
        /// the indexer. Text columns pass through ToString, so a DBNull becomes an empty string.
        /// Numeric and date columns are skipped when their string form is empty, and they stay
        /// null.
        /// </summary>
        public static OrderingMeals_Info ToModel(System.Data.DataRow dr)
        {
            OrderingMeals_Info model = new OrderingMeals_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) { model.ID = dr["ID"].ToString(); }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null) { model.MerchantID = dr["MerchantID"].ToString(); }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null) { model.MemberID = dr["MemberID"].ToString(); }
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null) { model.TerminalNo = dr["TerminalNo"].ToString(); }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null) { model.TerminalCode = dr["TerminalCode"].ToString(); }
                // int.Parse runs on the string form, so "1" gives 1 and the set-meal label. A
                // stored non-integer string throws FormatException out of ToModel.
                if (dr.Table.Columns.Contains("OrderingMtealsType") && dr["OrderingMtealsType"] != null && !string.IsNullOrEmpty(dr["OrderingMtealsType"].ToString()))
                {
                    model.OrderingMtealsType = int.Parse(dr["OrderingMtealsType"].ToString());
                }
                if (dr.Table.Columns.Contains("MealType") && dr["MealType"] != null && !string.IsNullOrEmpty(dr["MealType"].ToString()))
                {
                    model.MealType = int.Parse(dr["MealType"].ToString());
                }
                // Dates take a round trip through ToString and DateTime.Parse under the current
                // culture, so the text the value produces must be readable in that same culture.
                // This holds for every date column that follows.
                if (dr.Table.Columns.Contains("OrderingMtealsTime") && dr["OrderingMtealsTime"] != null && !string.IsNullOrEmpty(dr["OrderingMtealsTime"].ToString()))
                {
                    model.OrderingMtealsTime = DateTime.Parse(dr["OrderingMtealsTime"].ToString());
                }
                if (dr.Table.Columns.Contains("ChargingType") && dr["ChargingType"] != null && !string.IsNullOrEmpty(dr["ChargingType"].ToString()))
                {
                    model.ChargingType = int.Parse(dr["ChargingType"].ToString());
                }
                // An empty or missing IsTakeMeals leaves the non-nullable property at 0, the
                // not-taken state, not at null.
                if (dr.Table.Columns.Contains("IsTakeMeals") && dr["IsTakeMeals"] != null && !string.IsNullOrEmpty(dr["IsTakeMeals"].ToString()))
                {
                    model.IsTakeMeals = int.Parse(dr["IsTakeMeals"].ToString());
                }
                if (dr.Table.Columns.Contains("TakeMealsTime") && dr["TakeMealsTime"] != null && !string.IsNullOrEmpty(dr["TakeMealsTime"].ToString()))
                {
                    model.TakeMealsTime = DateTime.Parse(dr["TakeMealsTime"].ToString());
                }
                if (dr.Table.Columns.Contains("CancelTime") && dr["CancelTime"] != null && !string.IsNullOrEmpty(dr["CancelTime"].ToString()))
                {
                    model.CancelTime = DateTime.Parse(dr["CancelTime"].ToString());
                }
                // Amount and the money columns that follow are parsed as decimals from their
                // string form, so "25.00" gives 25.00m. An empty value leaves the property null
                // rather than 0, so any arithmetic over these fields has to handle null.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("DecAmount") && dr["DecAmount"] != null && !string.IsNullOrEmpty(dr["DecAmount"].ToString()))
                {
                    model.DecAmount = decimal.Parse(dr["DecAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("DecSubsidiesAmount") && dr["DecSubsidiesAmount"] != null && !string.IsNullOrEmpty(dr["DecSubsidiesAmount"].ToString()))
                {
                    model.DecSubsidiesAmount = decimal.Parse(dr["DecSubsidiesAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("DecGiftAmount") && dr["DecGiftAmount"] != null && !string.IsNullOrEmpty(dr["DecGiftAmount"].ToString()))
                {
                    model.DecGiftAmount = decimal.Parse(dr["DecGiftAmount"].ToString());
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
                // The ForeignKey attribute on OrderingMealID names joined dish columns (number,
                // name, price), which are copied below when the row holds them.
                if (dr.Table.Columns.Contains("OrderingMealID") && dr["OrderingMealID"] != null) { model.OrderingMealID = dr["OrderingMealID"].ToString(); }
                // Under the left join, a booking with no matching dish gives DBNull in the joined
                // columns. Its string form is empty, so the number and price stay null, while the
                // name becomes an empty string.
                if (dr.Table.Columns.Contains("OrderingMealNo") && dr["OrderingMealNo"] != null && !string.IsNullOrEmpty(dr["OrderingMealNo"].ToString()))
                {
                    model.OrderingMealNo = int.Parse(dr["OrderingMealNo"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderingMealName") && dr["OrderingMealName"] != null) { model.OrderingMealName = dr["OrderingMealName"].ToString(); }
                if (dr.Table.Columns.Contains("OrderingMealAmount") && dr["OrderingMealAmount"] != null && !string.IsNullOrEmpty(dr["OrderingMealAmount"].ToString()))
                {
                    model.OrderingMealAmount = decimal.Parse(dr["OrderingMealAmount"].ToString());
                }
                // PayState and PayType are parsed here so that PayStateText and PayTypeText can
                // label them. An empty value leaves them null, and both labels then read as empty
                // strings.
                if (dr.Table.Columns.Contains("PayState") && dr["PayState"] != null && !string.IsNullOrEmpty(dr["PayState"].ToString()))
                {
                    model.PayState = int.Parse(dr["PayState"].ToString());
                }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null && !string.IsNullOrEmpty(dr["PayType"].ToString()))
                {
                    model.PayType = int.Parse(dr["PayType"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null) { model.OrderNo = dr["OrderNo"].ToString(); }
                if (dr.Table.Columns.Contains("PayOrderNo") && dr["PayOrderNo"] != null) { model.PayOrderNo = dr["PayOrderNo"].ToString(); }
                if (dr.Table.Columns.Contains("PayTime") && dr["PayTime"] != null && !string.IsNullOrEmpty(dr["PayTime"].ToString()))
                {
                    model.PayTime = DateTime.Parse(dr["PayTime"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundAmount") && dr["RefundAmount"] != null && !string.IsNullOrEmpty(dr["RefundAmount"].ToString()))
                {
                    model.RefundAmount = decimal.Parse(dr["RefundAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundOrderNo") && dr["RefundOrderNo"] != null) { model.RefundOrderNo = dr["RefundOrderNo"].ToString(); }
                if (dr.Table.Columns.Contains("RefundTime") && dr["RefundTime"] != null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                {
                    model.RefundTime = DateTime.Parse(dr["RefundTime"].ToString());
                }
                // MealMode is only parsed and stored, and no label property translates it. A
                // non-integer value throws FormatException.
                if (dr.Table.Columns.Contains("MealMode") && dr["MealMode"] != null && !string.IsNullOrEmpty(dr["MealMode"].ToString()))
                {
                    model.MealMode = int.Parse(dr["MealMode"].ToString());
                }
                if (dr.Table.Columns.Contains("ContactsUser") && dr["ContactsUser"] != null) { model.ContactsUser = dr["ContactsUser"].ToString(); }
                if (dr.Table.Columns.Contains("ContactsPhp") && dr["ContactsPhp"] != null) { model.ContactsPhp = dr["ContactsPhp"].ToString(); }
                if (dr.Table.Columns.Contains("DeliveryAddress") && dr["DeliveryAddress"] != null) { model.DeliveryAddress = dr["DeliveryAddress"].ToString(); }
                // Packing and delivery fees follow the same rule as the other money columns: they
                // are decimal-parsed when present and left null when the column is missing or
                // null.
                if (dr.Table.Columns.Contains("PackingFee") && dr["PackingFee"] != null && !string.IsNullOrEmpty(dr["PackingFee"].ToString()))
                {
                    model.PackingFee = decimal.Parse(dr["PackingFee"].ToString());
                }
                if (dr.Table.Columns.Contains("DeliveryFee") && dr["DeliveryFee"] != null && !string.IsNullOrEmpty(dr["DeliveryFee"].ToString()))
                {
                    model.DeliveryFee = decimal.Parse(dr["DeliveryFee"].ToString());
                }
                if (dr.Table.Columns.Contains("Notes") && dr["Notes"] != null) { model.Notes = dr["Notes"].ToString(); }
                // IsEnabled is parsed as a decimal, not an int, so a stored 1 becomes 1m on the
                // base-class property.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) { model.CreateBy = dr["CreateBy"].ToString(); }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) { model.ModifyBy = dr["ModifyBy"].ToString(); }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) { model.Remarks = dr["Remarks"].ToString(); }
            }
            return model;
        }
        /// <summary>
        /// Returns null, not an empty list, when dt is null or has no rows, so callers must check
        /// for null before iterating. Otherwise the result holds one booking per row, in the
        /// table's row order. A parse failure in any row throws out of ToList, and no partial list
        /// is returned.
        /// </summary>
        public static IList<OrderingMeals_Info> ToList(System.Data.DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            IList<OrderingMeals_Info> modelList = new List<OrderingMeals_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
