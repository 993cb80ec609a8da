/*
 * Holds one water order as a set of nullable properties, each mapped to a column of
 * OrderWater_Info by TableColumn and exposed to data-contract serialization by DataMember. ToModel
 * builds a fresh instance from a single DataRow, copying only the columns that the row's table
 * actually has. ToList runs ToModel over every row of a DataTable in order. No state is kept
 * between calls, so any call order works.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
    /// <summary>
    /// Model 订单表=订水=
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("OrderWater_Info")]
    public class OrderWater_Info : AbsModel
    {   
        /// <summary>
        /// Like every string property here, ToModel fills this with the column's ToString result,
        /// so a database null stored as DBNull.Value arrives as an empty string rather than null.
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID { get; set; }  
		/// <summary>
		/// 饮水机ID
		/// </summary>
        [DataMember]
        [TableColumn("DrinkingWaterID")]
        public string DrinkingWaterID { get; set; }  
        /// <summary>
        /// Copied as plain text with no format or uniqueness check, so whatever the column holds
        /// becomes the order number.
        /// </summary>
        [DataMember]
        [TableColumn("OrderNo")]
        public string OrderNo { get; set; }  
		/// <summary>
		/// 订单日期
		/// </summary>
        [DataMember]
        [TableColumn("OrderDate")]
        public DateTime? OrderDate { get; set; }  
		/// <summary>
		/// 数量
		/// </summary>
        [DataMember]
        [TableColumn("Quantity")]
        public decimal? Quantity { get; set; }  
		/// <summary>
		/// 订单金额
		/// </summary>
        [DataMember]
        [TableColumn("OrderAmount")]
        public decimal? OrderAmount { get; set; }  
		/// <summary>
		/// 订单状态(1.已创建 2.未支付 3.已取消 4.已完成)
		/// </summary>
        [DataMember]
        [TableColumn("OrderState")]
        public int? OrderState { get; set; }  
		/// <summary>
		/// 凭证号(取水)
		/// </summary>
        [DataMember]
        [TableColumn("VerificationNo")]
        public string VerificationNo { get; set; }  
		/// <summary>
		/// 支付状态(1.待支付 2.已支付 3.已退款)
		/// </summary>
        [DataMember]
        [TableColumn("PayState")]
        public int? PayState { get; set; }  
		/// <summary>
		/// 支付日期
		/// </summary>
        [DataMember]
        [TableColumn("PayDateTime")]
        public DateTime? PayDateTime { get; set; }  
		/// <summary>
		/// 支付方式(1.用户余额 2.授信 3.支付宝 4.微信 5.线下收款)
		/// </summary>
        [DataMember]
        [TableColumn("PayType")]
        public int? PayType { get; set; }  
		/// <summary>
		/// 支付订单号
		/// </summary>
        [DataMember]
        [TableColumn("PayOrderNo")]
        public string PayOrderNo { get; set; }  
		/// <summary>
		/// 取消时间
		/// </summary>
        [DataMember]
        [TableColumn("CanceTime")]
        public DateTime? CanceTime { get; set; }  
		/// <summary>
		/// 送达时间
		/// </summary>
        [DataMember]
        [TableColumn("SigningTime")]
        public DateTime? SigningTime { get; set; }  
		/// <summary>
		/// 用户消费
		/// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount { get; set; }  
		/// <summary>
		/// 用户-扣除金额
		/// </summary>
        [DataMember]
        [TableColumn("DecAmount")]
        public decimal? DecAmount { get; set; }  
		/// <summary>
		/// 用户-扣除补贴金额
		/// </summary>
        [DataMember]
        [TableColumn("DecSubsidiesAmount")]
        public decimal? DecSubsidiesAmount { get; set; }  
		/// <summary>
		/// 用户-扣除赠送金额
		/// </summary>
        [DataMember]
        [TableColumn("DecGiftAmount")]
        public decimal? DecGiftAmount { get; set; }  
		/// <summary>
		/// 用户余额
		/// </summary>
        [DataMember]
        [TableColumn("Balance")]
        public decimal? Balance { get; set; }  
		/// <summary>
		/// 政府补贴
		/// </summary>
        [DataMember]
        [TableColumn("Subsidies")]
        public decimal? Subsidies { get; set; }  
		/// <summary>
		/// 赠送余额
		/// </summary>
        [DataMember]
        [TableColumn("GiftBalance")]
        public decimal? GiftBalance { get; set; }  
		/// <summary>
		/// 退款金额
		/// </summary>
        [DataMember]
        [TableColumn("RefundAmount")]
        public decimal? RefundAmount { get; set; }  
		/// <summary>
		/// 退款时间
		/// </summary>
        [DataMember]
        [TableColumn("RefundTime")]
        public DateTime? RefundTime { get; set; }  
		/// <summary>
		/// 退款单号
		/// </summary>
        [DataMember]
        [TableColumn("RefundOrderNo")]
        public string RefundOrderNo { get; set; }  
		/// <summary>
		/// 用户-充值金额
		/// </summary>
        [DataMember]
        [TableColumn("IncAmount")]
        public decimal? IncAmount { get; set; }  
		/// <summary>
		/// 用户-充值补贴
		/// </summary>
        [DataMember]
        [TableColumn("IncSubsidiesAmount")]
        public decimal? IncSubsidiesAmount { get; set; }  
		/// <summary>
		/// 用户-充值赠送
		/// </summary>
        [DataMember]
        [TableColumn("IncGiftAmount")]
        public decimal? IncGiftAmount { get; set; }  
		/// <summary>
		/// 区域
		/// </summary>
        [DataMember]
        [TableColumn("AreaID")]
        public string AreaID { get; set; }  
		/// <summary>
		/// 配送地址
		/// </summary>
        [DataMember]
        [TableColumn("DeliveryAddr")]
        public string DeliveryAddr { get; set; }  
		/// <summary>
		/// 收货人
		/// </summary>
        [DataMember]
        [TableColumn("Consignee")]
        public string Consignee { get; set; }  
		/// <summary>
		/// 联系电话
		/// </summary>
        [DataMember]
        [TableColumn("ContactPhp")]
        public string ContactPhp { get; set; }  
        /// <summary>
        /// Filled by int.Parse in ToModel, so a column value of 1 becomes 1 and an empty value
        /// leaves the property null.
        /// </summary>
        [DataMember]
        [TableColumn("isPrint")]
        public int? isPrint { get; set; }  
		/// <summary>
		/// 打印时间
		/// </summary>
        [DataMember]
        [TableColumn("PrintTime")]
        public DateTime? PrintTime { get; set; }  
		
        /// <summary>
        /// Returns a new object even when dr is null, with every property left at its default. Each
        /// column is read only when dr.Table.Columns.Contains finds it, so a query that selects,
        /// say, just ID and OrderNo yields a model with those two set and all others null.
        /// </summary>
        public static OrderWater_Info ToModel(DataRow dr)
        {
            OrderWater_Info model = new OrderWater_Info();
            if (dr != null) 
            {
                // A DataRow reports database nulls as DBNull.Value, which passes the != null test,
                // and DBNull's ToString is an empty string, so a null ID becomes "".
                if (dr.Table.Columns.Contains("ID")  && dr["ID"]!=null )
                {
                    // ID is not declared in this class, so it is set through the AbsModel base
                    // type.
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID")  && dr["MemberID"]!=null )
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("DrinkingWaterID")  && dr["DrinkingWaterID"]!=null )
                {
                    model.DrinkingWaterID = dr["DrinkingWaterID"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderNo")  && dr["OrderNo"]!=null )
                {
                    model.OrderNo = dr["OrderNo"].ToString();
                }
                // Typed columns add an IsNullOrEmpty test on the text form; this is what keeps
                // DBNull out, because its ToString is empty and the property then stays null.
                // Otherwise the value goes through its string form and DateTime.Parse, which reads
                // it in the current culture and throws FormatException on text it cannot read.
                if (dr.Table.Columns.Contains("OrderDate")  && dr["OrderDate"]!=null && !string.IsNullOrEmpty(dr["OrderDate"].ToString()))
                {
                    model.OrderDate = DateTime.Parse(dr["OrderDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Quantity")  && dr["Quantity"]!=null && !string.IsNullOrEmpty(dr["Quantity"].ToString()))
                {
                    // Numbers make a round trip through text: a stored 12.50 becomes "12.50" and
                    // parses back to 12.50m. This holds because ToString and decimal.Parse both
                    // use the current culture's decimal separator.
                    model.Quantity =decimal.Parse(dr["Quantity"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderAmount")  && dr["OrderAmount"]!=null && !string.IsNullOrEmpty(dr["OrderAmount"].ToString()))
                {
                    model.OrderAmount =decimal.Parse(dr["OrderAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("OrderState")  && dr["OrderState"]!=null && !string.IsNullOrEmpty(dr["OrderState"].ToString()))
                {
                    // The raw integer is kept as is; the property comment lists 1 to 4, but any
                    // integer is accepted, and int.Parse throws OverflowException for text outside
                    // the int range.
                    model.OrderState =int.Parse(dr["OrderState"].ToString());
                }
                if (dr.Table.Columns.Contains("VerificationNo")  && dr["VerificationNo"]!=null )
                {
                    model.VerificationNo = dr["VerificationNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PayState")  && dr["PayState"]!=null && !string.IsNullOrEmpty(dr["PayState"].ToString()))
                {
                    // Stored without any range check against the codes listed on PayState, so a
                    // value such as 9 is copied unchanged.
                    model.PayState =int.Parse(dr["PayState"].ToString());
                }
                if (dr.Table.Columns.Contains("PayDateTime")  && dr["PayDateTime"]!=null && !string.IsNullOrEmpty(dr["PayDateTime"].ToString()))
                {
                    model.PayDateTime = DateTime.Parse(dr["PayDateTime"].ToString());
                }
                if (dr.Table.Columns.Contains("PayType")  && dr["PayType"]!=null && !string.IsNullOrEmpty(dr["PayType"].ToString()))
                {
                    // Kept as the raw numeric code; nothing here maps it to a payment channel or
                    // checks it against the listed 1 to 5.
                    model.PayType =int.Parse(dr["PayType"].ToString());
                }
                if (dr.Table.Columns.Contains("PayOrderNo")  && dr["PayOrderNo"]!=null )
                {
                    model.PayOrderNo = dr["PayOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("CanceTime")  && dr["CanceTime"]!=null && !string.IsNullOrEmpty(dr["CanceTime"].ToString()))
                {
                    model.CanceTime = DateTime.Parse(dr["CanceTime"].ToString());
                }
                if (dr.Table.Columns.Contains("SigningTime")  && dr["SigningTime"]!=null && !string.IsNullOrEmpty(dr["SigningTime"].ToString()))
                {
                    model.SigningTime = DateTime.Parse(dr["SigningTime"].ToString());
                }
                // Each money column below is parsed on its own. ToModel does not relate Amount,
                // OrderAmount and the deduction fields to each other, so any consistency between
                // them is whatever the stored row holds.
                if (dr.Table.Columns.Contains("Amount")  && dr["Amount"]!=null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount =decimal.Parse(dr["Amount"].ToString());
                }
                // DecAmount, DecSubsidiesAmount and DecGiftAmount are read separately, and an
                // empty column leaves only that one null while the others still fill.
                if (dr.Table.Columns.Contains("DecAmount")  && dr["DecAmount"]!=null && !string.IsNullOrEmpty(dr["DecAmount"].ToString()))
                {
                    model.DecAmount =decimal.Parse(dr["DecAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("DecSubsidiesAmount")  && dr["DecSubsidiesAmount"]!=null && !string.IsNullOrEmpty(dr["DecSubsidiesAmount"].ToString()))
                {
                    model.DecSubsidiesAmount =decimal.Parse(dr["DecSubsidiesAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("DecGiftAmount")  && dr["DecGiftAmount"]!=null && !string.IsNullOrEmpty(dr["DecGiftAmount"].ToString()))
                {
                    model.DecGiftAmount =decimal.Parse(dr["DecGiftAmount"].ToString());
                }
                // Balance, Subsidies and GiftBalance are copied as the row stores them; nothing
                // here recomputes them from the deduction or recharge fields.
                if (dr.Table.Columns.Contains("Balance")  && dr["Balance"]!=null && !string.IsNullOrEmpty(dr["Balance"].ToString()))
                {
                    model.Balance =decimal.Parse(dr["Balance"].ToString());
                }
                if (dr.Table.Columns.Contains("Subsidies")  && dr["Subsidies"]!=null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    model.Subsidies =decimal.Parse(dr["Subsidies"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftBalance")  && dr["GiftBalance"]!=null && !string.IsNullOrEmpty(dr["GiftBalance"].ToString()))
                {
                    model.GiftBalance =decimal.Parse(dr["GiftBalance"].ToString());
                }
                // The refund fields are independent of PayState here: a row can carry a
                // RefundAmount whatever its payment state.
                if (dr.Table.Columns.Contains("RefundAmount")  && dr["RefundAmount"]!=null && !string.IsNullOrEmpty(dr["RefundAmount"].ToString()))
                {
                    model.RefundAmount =decimal.Parse(dr["RefundAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundTime")  && dr["RefundTime"]!=null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                {
                    model.RefundTime = DateTime.Parse(dr["RefundTime"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundOrderNo")  && dr["RefundOrderNo"]!=null )
                {
                    model.RefundOrderNo = dr["RefundOrderNo"].ToString();
                }
                // The Inc* recharge amounts use the same empty-means-null rule, so an absent
                // recharge reads as null, not 0.
                if (dr.Table.Columns.Contains("IncAmount")  && dr["IncAmount"]!=null && !string.IsNullOrEmpty(dr["IncAmount"].ToString()))
                {
                    model.IncAmount =decimal.Parse(dr["IncAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("IncSubsidiesAmount")  && dr["IncSubsidiesAmount"]!=null && !string.IsNullOrEmpty(dr["IncSubsidiesAmount"].ToString()))
                {
                    model.IncSubsidiesAmount =decimal.Parse(dr["IncSubsidiesAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("IncGiftAmount")  && dr["IncGiftAmount"]!=null && !string.IsNullOrEmpty(dr["IncGiftAmount"].ToString()))
                {
                    model.IncGiftAmount =decimal.Parse(dr["IncGiftAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("AreaID")  && dr["AreaID"]!=null )
                {
                    model.AreaID = dr["AreaID"].ToString();
                }
                if (dr.Table.Columns.Contains("DeliveryAddr")  && dr["DeliveryAddr"]!=null )
                {
                    model.DeliveryAddr = dr["DeliveryAddr"].ToString();
                }
                if (dr.Table.Columns.Contains("Consignee")  && dr["Consignee"]!=null )
                {
                    model.Consignee = dr["Consignee"].ToString();
                }
                if (dr.Table.Columns.Contains("ContactPhp")  && dr["ContactPhp"]!=null )
                {
                    model.ContactPhp = dr["ContactPhp"].ToString();
                }
                // The lookup uses the exact column name "isPrint". DataColumnCollection.Contains
                // is case-insensitive, so the table's own casing of this column does not matter.
                if (dr.Table.Columns.Contains("isPrint")  && dr["isPrint"]!=null && !string.IsNullOrEmpty(dr["isPrint"].ToString()))
                {
                    model.isPrint =int.Parse(dr["isPrint"].ToString());
                }
                if (dr.Table.Columns.Contains("PrintTime")  && dr["PrintTime"]!=null && !string.IsNullOrEmpty(dr["PrintTime"].ToString()))
                {
                    model.PrintTime = DateTime.Parse(dr["PrintTime"].ToString());
                }
                // IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks are not
                // declared in this class and are filled through the AbsModel base. IsEnabled is
                // parsed as decimal, so a stored 1 becomes 1m.
                if (dr.Table.Columns.Contains("IsEnabled")  && dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled =decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy")  && dr["CreateBy"]!=null )
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate")  && dr["CreateDate"]!=null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy")  && dr["ModifyBy"]!=null )
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate")  && dr["ModifyDate"]!=null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks")  && dr["Remarks"]!=null )
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
            }
            // Callers get an object even for a null row, so a null check on the result cannot tell
            // a missing row apart from a real one.
            return model;
        }
        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows, so callers must
        /// check for null before iterating. Org_Info.ToList returns an empty list in the same case.
        /// </summary>
        public static IList<OrderWater_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) 
            {
                return null;
            }
            IList<OrderWater_Info> modelList = new List<OrderWater_Info>();
            // Rows are converted in table order. A parse exception on any row propagates out, and
            // no partial list is returned.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
