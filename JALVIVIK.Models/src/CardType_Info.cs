/*
 * Holds one merchant wallet type record and builds instances of it from ADO.NET query results.
 * Most properties carry a TableColumn attribute naming the database column they map to, and
 * DataMember so they take part in data-contract serialization. TradingTimeID also carries a
 * ForeignKey attribute. TimeNo and TimeName have no TableColumn, so they are filled only when a
 * result set includes those columns from the joined trading time table. ToList walks a DataTable
 * and hands each DataRow to ToModel, which copies every mapped column the row actually has into a
 * new instance, parsing numbers and dates from their text form. Neither method keeps state between
 * calls, so they can be called in any order and from any caller.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
    /// <summary>
    //商户钱包类型表(CardType_Info)实体类
    /// </summary> 
    [Serializable]
    [DataContract]
    [TableName("CardType_Info")]
    public class CardType_Info : AbsModel
    {
        #region 属性
        /// <summary>
        //商户号ID
        /// </summary> 
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID
        { get; set; }

        /// <summary>
        //钱包类型编号
        /// </summary> 
        [DataMember]
        [TableColumn("CardsNo")]
        public string CardsNo
        { get; set; }

        /// <summary>
        //钱包类型名称
        /// </summary> 
        [DataMember]
        [TableColumn("CardsName")]
        public string CardsName
        { get; set; }

        /// <summary>
        //申请金额
        /// </summary> 
        [DataMember]
        [TableColumn("Deposit")]
        public decimal? Deposit
        { get; set; }

        /// <summary>
        //限额(单次)
        /// </summary> 
        [DataMember]
        [TableColumn("LimitMoney")]
        public decimal? LimitMoney
        { get; set; }

        /// <summary>
        //限次(每天)
        /// </summary> 
        [DataMember]
        [TableColumn("LimitTime")]
        public int? LimitTime
        { get; set; }

        /// <summary>
        //领取期限(天)
        /// </summary> 
        [DataMember]
        [TableColumn("PeriodDays")]
        public int? PeriodDays
        { get; set; }

        /// <summary>
        //保留金额
        /// </summary> 
        [DataMember]
        [TableColumn("ReservedAmount")]
        public decimal? ReservedAmount
        { get; set; }

        /// <summary>
        //是否需要实名
        /// </summary> 
        [DataMember]
        [TableColumn("IsRealName")]
        public int? IsRealName
        { get; set; }

        /// <summary>
        //折扣
        /// </summary> 
        [DataMember]
        [TableColumn("IsDiscount")]
        public int? IsDiscount
        { get; set; }

        /// <summary>
        //允许退款
        /// </summary> 
        [DataMember]
        [TableColumn("IsRefund")]
        public int? IsRefund
        { get; set; }

        /// <summary>
        //退卡后返还押金
        /// </summary> 
        [DataMember]
        [TableColumn("IsReturnDeposit")]
        public int? IsReturnDeposit
        { get; set; }

        /// <summary>
        //一号店铺（1%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate1")]
        public int? DiscountRate1
        { get; set; }

        /// <summary>
        //二号店铺（2%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate2")]
        public int? DiscountRate2
        { get; set; }

        /// <summary>
        //三号店铺（3%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate3")]
        public int? DiscountRate3
        { get; set; }

        /// <summary>
        //四号店铺（4%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate4")]
        public int? DiscountRate4
        { get; set; }

        /// <summary>
        //五号店铺（5%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate5")]
        public int? DiscountRate5
        { get; set; }

        /// <summary>
        //六号店铺（6%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate6")]
        public int? DiscountRate6
        { get; set; }

        /// <summary>
        //七号店铺（7%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate7")]
        public int? DiscountRate7
        { get; set; }

        /// <summary>
        //八号店铺（8%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate8")]
        public int? DiscountRate8
        { get; set; }

        /// <summary>
        //九号店铺（9%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate9")]
        public int? DiscountRate9
        { get; set; }

        /// <summary>
        //十号店铺（10%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate10")]
        public int? DiscountRate10
        { get; set; }

        /// <summary>
        //十一号店铺（11%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate11")]
        public int? DiscountRate11
        { get; set; }

        /// <summary>
        //十二号店铺（12%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate12")]
        public int? DiscountRate12
        { get; set; }

        /// <summary>
        //十三号店铺（13%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate13")]
        public int? DiscountRate13
        { get; set; }

        /// <summary>
        //十四号店铺（14%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate14")]
        public int? DiscountRate14
        { get; set; }

        /// <summary>
        //十五号店铺（15%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate15")]
        public int? DiscountRate15
        { get; set; }

        /// <summary>
        //十六号店铺（16%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate16")]
        public int? DiscountRate16
        { get; set; }

        /// <summary>
        //十七号店铺（17%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate17")]
        public int? DiscountRate17
        { get; set; }

        /// <summary>
        //十八号店铺（18%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate18")]
        public int? DiscountRate18
        { get; set; }

        /// <summary>
        //十九号店铺（19%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate19")]
        public int? DiscountRate19
        { get; set; }

        /// <summary>
        //二十号店铺（20%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate20")]
        public int? DiscountRate20
        { get; set; }

        /// <summary>
        //二十一号店铺（21%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate21")]
        public int? DiscountRate21
        { get; set; }

        /// <summary>
        //二十二号店铺（22%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate22")]
        public int? DiscountRate22
        { get; set; }

        /// <summary>
        //二十三号店铺（23%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate23")]
        public int? DiscountRate23
        { get; set; }

        /// <summary>
        //二十四号店铺（24%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate24")]
        public int? DiscountRate24
        { get; set; }

        /// <summary>
        //二十五号店铺（25%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate25")]
        public int? DiscountRate25
        { get; set; }

        /// <summary>
        //二十六号店铺（26%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate26")]
        public int? DiscountRate26
        { get; set; }

        /// <summary>
        //二十七号店铺（27%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate27")]
        public int? DiscountRate27
        { get; set; }

        /// <summary>
        //二十八号店铺（28%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate28")]
        public int? DiscountRate28
        { get; set; }

        /// <summary>
        //二十九号店铺（29%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate29")]
        public int? DiscountRate29
        { get; set; }

        /// <summary>
        //三十号店铺（30%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate30")]
        public int? DiscountRate30
        { get; set; }

        /// <summary>
        //三十一号店铺（31%）
        /// </summary> 
        [DataMember]
        [TableColumn("DiscountRate31")]
        public int? DiscountRate31
        { get; set; }

        /// <summary>
        //补贴金额
        /// </summary> 
        [DataMember]
        [TableColumn("Subsidies")]
        public decimal? Subsidies
        { get; set; }

        /// <summary>
        //补换卡手续(元/次)
        /// </summary> 
        [DataMember]
        [TableColumn("ExCardFee")]
        public decimal? ExCardFee
        { get; set; }

        /// <summary>
        //是否补助
        /// </summary> 
        [DataMember]
        [TableColumn("IsSubsidy")]
        public int? IsSubsidy
        { get; set; }

        /// <summary>
        //补助起始时间
        /// </summary> 
        [DataMember]
        [TableColumn("StartSubsidyTime")]
        public DateTime? StartSubsidyTime
        { get; set; }

        /// <summary>
        //补助结束时间
        /// </summary> 
        [DataMember]
        [TableColumn("EndSubsidyTime")]
        public DateTime? EndSubsidyTime
        { get; set; }

        /// <summary>
        //领取方式
        /// </summary> 
        [DataMember]
        [TableColumn("SubsidyMode")]
        public int? SubsidyMode
        { get; set; }

        /// <summary>
        //补助时间
        /// </summary> 
        [DataMember]
        [TableColumn("SubsidyTime")]
        public DateTime? SubsidyTime
        { get; set; }

        /// <summary>
        //补助发放日
        /// </summary> 
        [DataMember]
        [TableColumn("SubsidyDay")]
        public int? SubsidyDay
        { get; set; }
        /// <summary>
        //钱包归零
        /// </summary> 
        [DataMember]
        [TableColumn("ZeroMode")]
        public int? ZeroMode
        { get; set; }

        /// <summary>
        //微信通道费率
        /// </summary> 
        [DataMember]
        [TableColumn("WechatRate")]
        public decimal? WechatRate
        { get; set; }

        /// <summary>
        //支付宝通道费率
        /// </summary> 
        [DataMember]
        [TableColumn("AlipayRate")]
        public decimal? AlipayRate
        { get; set; }

        /// <summary>
        //交易时间
        /// </summary> 
        [DataMember]
        [TableColumn("TradingTimeID")]
        [ForeignKey("TradingTime_Info", "TimeNo,TimeName", "ID", "left join", "ct")]
        public string TradingTimeID
        { get; set; }

        /// <summary>
        //允许交易
        /// </summary> 
        [DataMember]
        [TableColumn("IsTrade")]
        public int? IsTrade
        { get; set; }

        /// <summary>
        //单笔最大限额
        /// </summary> 
        [DataMember]
        [TableColumn("MaxSingles")]
        public decimal? MaxSingles
        { get; set; }

        /// <summary>
        //2分钟内交易限制次数
        /// </summary> 
        [DataMember]
        [TableColumn("SingleTimeCount")]
        public int? SingleTimeCount
        { get; set; }

        /// <summary>
        //月累计限额
        /// </summary> 
        [DataMember]
        [TableColumn("MonLimitAmount")]
        public decimal? MonLimitAmount
        { get; set; }

        /// <summary>
        //月累计次数限制
        /// </summary> 
        [DataMember]
        [TableColumn("MonLimitNumber")]
        public int? MonLimitNumber
        { get; set; }

        /// <summary>
        //点餐超出可退款次数
        /// </summary> 
        [DataMember]
        [TableColumn("OrderingMealsRefunCount")]
        public int? OrderingMealsRefunCount
        { get; set; }

        /// <summary>
        //扣款优先级
        /// </summary> 
        [DataMember]
        [TableColumn("DeductionPriority")]
        public int? DeductionPriority
        { get; set; }

        /// <summary>
        //透支额度
        /// </summary> 
        [DataMember]
        [TableColumn("OverdraftAmount")]
        public decimal? OverdraftAmount
        { get; set; }

        /// <summary>
        //交易时间编号
        /// </summary> 
        [DataMember]
        public string TimeNo
        { get; set; }

        /// <summary>
        //交易时间名称
        /// </summary> 
        [DataMember]
        public string TimeName
        { get; set; }

        /// <summary>
        //流水限额
        /// </summary> 
        [DataMember]
        [TableColumn("WaterLimitMoney")]
        public decimal? WaterLimitMoney
        { get; set; }

        /// <summary>
        //流水限次
        /// </summary> 
        [DataMember]
        [TableColumn("WaterLimitTime")]
        public int? WaterLimitTime
        { get; set; }

        /// <summary>
        //月累计限额
        /// </summary> 
        [DataMember]
        [TableColumn("WaterMonLimitAmount")]
        public decimal? WaterMonLimitAmount
        { get; set; }

        /// <summary>
        //月累计次数
        /// </summary> 
        [DataMember]
        [TableColumn("WaterMonLimitNumber")]
        public int? WaterMonLimitNumber
        { get; set; }
        #endregion

        #region 方法

        /// <summary>
        /// Builds one instance from a DataRow. For each mapped column it checks that the row's
        /// table has a column of that name and that the cell is usable, and only then converts the
        /// value. Because every column is checked on its own, a row from a query that selects only
        /// a few columns still converts: the absent properties keep their defaults, which are null
        /// for every nullable value and string here. Conversion goes through ToString and a Parse
        /// call, so the cell's runtime type does not matter as long as its text parses.
        /// </summary>
        public static CardType_Info ToModel(DataRow dr)
        {
            // The instance is created before the null check, so a null row still yields an object
            // whose properties are all unset, and callers never receive null from this method.
            CardType_Info model = new CardType_Info();

            // A null row skips every copy below and falls straight through to returning the empty
            // instance.
            if (dr != null)
            {
                // ID is not declared in this class, so it comes from AbsModel. The same holds for
                // IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks further down.
                // ToModel fills these inherited members too, so one call populates the whole
                // object.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                // The DataRow indexer returns DBNull.Value for a database NULL, not null, so the
                // != null test passes for such a cell, and DBNull.Value.ToString() gives an empty
                // string. Text properties like this one therefore become "" when the cell is NULL.
                // They stay null only when the column is absent from the row.
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // CardsNo and CardsName are copied verbatim, with no trimming, length check or
                // uniqueness test, so duplicate numbers across rows produce duplicate values.
                if (dr.Table.Columns.Contains("CardsNo") && dr["CardsNo"] != null)
                {
                    model.CardsNo = dr["CardsNo"].ToString();
                }
                if (dr.Table.Columns.Contains("CardsName") && dr["CardsName"] != null)
                {
                    model.CardsName = dr["CardsName"].ToString();
                }
                // Numeric and date columns add a third test: the cell's text must be non-empty.
                // This is what turns a NULL cell into a null property, because DBNull prints as an
                // empty string and Parse is never reached. For example, a NULL Deposit leaves
                // Deposit null, while a cell holding 0 gives Deposit = 0, so an unset value and
                // zero stay distinguishable.
                if (dr.Table.Columns.Contains("Deposit") && dr["Deposit"] != null && !string.IsNullOrEmpty(dr["Deposit"].ToString()))
                {
                    // The value makes a round trip through text. A decimal cell of 12.50 becomes
                    // "12.50" when formatted in the current culture, and decimal.Parse, also using
                    // the current culture, reads back 12.50. Text that does not parse throws
                    // FormatException out of ToModel, and no partly filled instance reaches the
                    // caller.
                    model.Deposit = decimal.Parse(dr["Deposit"].ToString());
                }
                // LimitMoney follows the Deposit path and is stored without any range check, so a
                // zero or negative amount from the table is kept as read.
                if (dr.Table.Columns.Contains("LimitMoney") && dr["LimitMoney"] != null && !string.IsNullOrEmpty(dr["LimitMoney"].ToString()))
                {
                    model.LimitMoney = decimal.Parse(dr["LimitMoney"].ToString());
                }
                if (dr.Table.Columns.Contains("LimitTime") && dr["LimitTime"] != null && !string.IsNullOrEmpty(dr["LimitTime"].ToString()))
                {
                    // int.Parse accepts only whole-number text. An integer cell holding 3 converts
                    // to 3, but text such as "3.0" throws FormatException and aborts the whole
                    // conversion of this row.
                    model.LimitTime = int.Parse(dr["LimitTime"].ToString());
                }
                // A NULL PeriodDays cell leaves the property null rather than 0, so code reading
                // it has to decide itself what an unset period means.
                if (dr.Table.Columns.Contains("PeriodDays") && dr["PeriodDays"] != null && !string.IsNullOrEmpty(dr["PeriodDays"].ToString()))
                {
                    model.PeriodDays = int.Parse(dr["PeriodDays"].ToString());
                }
                // ReservedAmount uses the decimal path, so fractional amounts keep their digits.
                // Like the other amounts, it is not compared against Deposit or any other field
                // here.
                if (dr.Table.Columns.Contains("ReservedAmount") && dr["ReservedAmount"] != null && !string.IsNullOrEmpty(dr["ReservedAmount"].ToString()))
                {
                    model.ReservedAmount = decimal.Parse(dr["ReservedAmount"].ToString());
                }
                // The Is* flags from here on are read as int?, not bool, and whatever integer the
                // cell holds is kept unchanged. A boolean-typed column would print True or False,
                // which int.Parse rejects with FormatException.
                if (dr.Table.Columns.Contains("IsRealName") && dr["IsRealName"] != null && !string.IsNullOrEmpty(dr["IsRealName"].ToString()))
                {
                    model.IsRealName = int.Parse(dr["IsRealName"].ToString());
                }
                // IsDiscount is read independently of the DiscountRate columns below. A row can
                // carry rates while this flag is 0 or null, and the method copies both as they
                // are.
                if (dr.Table.Columns.Contains("IsDiscount") && dr["IsDiscount"] != null && !string.IsNullOrEmpty(dr["IsDiscount"].ToString()))
                {
                    model.IsDiscount = int.Parse(dr["IsDiscount"].ToString());
                }
                // IsRefund and IsReturnDeposit are separate flags with their own columns. Setting
                // one in the table has no effect on how the other is read.
                if (dr.Table.Columns.Contains("IsRefund") && dr["IsRefund"] != null && !string.IsNullOrEmpty(dr["IsRefund"].ToString()))
                {
                    model.IsRefund = int.Parse(dr["IsRefund"].ToString());
                }
                if (dr.Table.Columns.Contains("IsReturnDeposit") && dr["IsReturnDeposit"] != null && !string.IsNullOrEmpty(dr["IsReturnDeposit"].ToString()))
                {
                    model.IsReturnDeposit = int.Parse(dr["IsReturnDeposit"].ToString());
                }
                // The thirty-one DiscountRate columns are read one by one with identical int
                // logic. Each block is independent, so a row may carry any subset of them, and the
                // rest stay null.
                if (dr.Table.Columns.Contains("DiscountRate1") && dr["DiscountRate1"] != null && !string.IsNullOrEmpty(dr["DiscountRate1"].ToString()))
                {
                    model.DiscountRate1 = int.Parse(dr["DiscountRate1"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate2") && dr["DiscountRate2"] != null && !string.IsNullOrEmpty(dr["DiscountRate2"].ToString()))
                {
                    model.DiscountRate2 = int.Parse(dr["DiscountRate2"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate3") && dr["DiscountRate3"] != null && !string.IsNullOrEmpty(dr["DiscountRate3"].ToString()))
                {
                    model.DiscountRate3 = int.Parse(dr["DiscountRate3"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate4") && dr["DiscountRate4"] != null && !string.IsNullOrEmpty(dr["DiscountRate4"].ToString()))
                {
                    model.DiscountRate4 = int.Parse(dr["DiscountRate4"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate5") && dr["DiscountRate5"] != null && !string.IsNullOrEmpty(dr["DiscountRate5"].ToString()))
                {
                    model.DiscountRate5 = int.Parse(dr["DiscountRate5"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate6") && dr["DiscountRate6"] != null && !string.IsNullOrEmpty(dr["DiscountRate6"].ToString()))
                {
                    model.DiscountRate6 = int.Parse(dr["DiscountRate6"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate7") && dr["DiscountRate7"] != null && !string.IsNullOrEmpty(dr["DiscountRate7"].ToString()))
                {
                    model.DiscountRate7 = int.Parse(dr["DiscountRate7"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate8") && dr["DiscountRate8"] != null && !string.IsNullOrEmpty(dr["DiscountRate8"].ToString()))
                {
                    model.DiscountRate8 = int.Parse(dr["DiscountRate8"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate9") && dr["DiscountRate9"] != null && !string.IsNullOrEmpty(dr["DiscountRate9"].ToString()))
                {
                    model.DiscountRate9 = int.Parse(dr["DiscountRate9"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate10") && dr["DiscountRate10"] != null && !string.IsNullOrEmpty(dr["DiscountRate10"].ToString()))
                {
                    model.DiscountRate10 = int.Parse(dr["DiscountRate10"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate11") && dr["DiscountRate11"] != null && !string.IsNullOrEmpty(dr["DiscountRate11"].ToString()))
                {
                    model.DiscountRate11 = int.Parse(dr["DiscountRate11"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate12") && dr["DiscountRate12"] != null && !string.IsNullOrEmpty(dr["DiscountRate12"].ToString()))
                {
                    model.DiscountRate12 = int.Parse(dr["DiscountRate12"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate13") && dr["DiscountRate13"] != null && !string.IsNullOrEmpty(dr["DiscountRate13"].ToString()))
                {
                    model.DiscountRate13 = int.Parse(dr["DiscountRate13"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate14") && dr["DiscountRate14"] != null && !string.IsNullOrEmpty(dr["DiscountRate14"].ToString()))
                {
                    model.DiscountRate14 = int.Parse(dr["DiscountRate14"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate15") && dr["DiscountRate15"] != null && !string.IsNullOrEmpty(dr["DiscountRate15"].ToString()))
                {
                    model.DiscountRate15 = int.Parse(dr["DiscountRate15"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate16") && dr["DiscountRate16"] != null && !string.IsNullOrEmpty(dr["DiscountRate16"].ToString()))
                {
                    model.DiscountRate16 = int.Parse(dr["DiscountRate16"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate17") && dr["DiscountRate17"] != null && !string.IsNullOrEmpty(dr["DiscountRate17"].ToString()))
                {
                    model.DiscountRate17 = int.Parse(dr["DiscountRate17"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate18") && dr["DiscountRate18"] != null && !string.IsNullOrEmpty(dr["DiscountRate18"].ToString()))
                {
                    model.DiscountRate18 = int.Parse(dr["DiscountRate18"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate19") && dr["DiscountRate19"] != null && !string.IsNullOrEmpty(dr["DiscountRate19"].ToString()))
                {
                    model.DiscountRate19 = int.Parse(dr["DiscountRate19"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate20") && dr["DiscountRate20"] != null && !string.IsNullOrEmpty(dr["DiscountRate20"].ToString()))
                {
                    model.DiscountRate20 = int.Parse(dr["DiscountRate20"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate21") && dr["DiscountRate21"] != null && !string.IsNullOrEmpty(dr["DiscountRate21"].ToString()))
                {
                    model.DiscountRate21 = int.Parse(dr["DiscountRate21"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate22") && dr["DiscountRate22"] != null && !string.IsNullOrEmpty(dr["DiscountRate22"].ToString()))
                {
                    model.DiscountRate22 = int.Parse(dr["DiscountRate22"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate23") && dr["DiscountRate23"] != null && !string.IsNullOrEmpty(dr["DiscountRate23"].ToString()))
                {
                    model.DiscountRate23 = int.Parse(dr["DiscountRate23"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate24") && dr["DiscountRate24"] != null && !string.IsNullOrEmpty(dr["DiscountRate24"].ToString()))
                {
                    model.DiscountRate24 = int.Parse(dr["DiscountRate24"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate25") && dr["DiscountRate25"] != null && !string.IsNullOrEmpty(dr["DiscountRate25"].ToString()))
                {
                    model.DiscountRate25 = int.Parse(dr["DiscountRate25"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate26") && dr["DiscountRate26"] != null && !string.IsNullOrEmpty(dr["DiscountRate26"].ToString()))
                {
                    model.DiscountRate26 = int.Parse(dr["DiscountRate26"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate27") && dr["DiscountRate27"] != null && !string.IsNullOrEmpty(dr["DiscountRate27"].ToString()))
                {
                    model.DiscountRate27 = int.Parse(dr["DiscountRate27"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate28") && dr["DiscountRate28"] != null && !string.IsNullOrEmpty(dr["DiscountRate28"].ToString()))
                {
                    model.DiscountRate28 = int.Parse(dr["DiscountRate28"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate29") && dr["DiscountRate29"] != null && !string.IsNullOrEmpty(dr["DiscountRate29"].ToString()))
                {
                    model.DiscountRate29 = int.Parse(dr["DiscountRate29"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountRate30") && dr["DiscountRate30"] != null && !string.IsNullOrEmpty(dr["DiscountRate30"].ToString()))
                {
                    model.DiscountRate30 = int.Parse(dr["DiscountRate30"].ToString());
                }
                // DiscountRate31 is the last of the series. A column named DiscountRate32 in the
                // row would be ignored, because no block reads that name.
                if (dr.Table.Columns.Contains("DiscountRate31") && dr["DiscountRate31"] != null && !string.IsNullOrEmpty(dr["DiscountRate31"].ToString()))
                {
                    model.DiscountRate31 = int.Parse(dr["DiscountRate31"].ToString());
                }
                // Subsidies and ExCardFee go back to the decimal path, so an amount such as 0.5
                // survives unchanged instead of being rejected as it would be by int.Parse.
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    model.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }
                // ExCardFee is stored as read. Nothing here multiplies it by a count or combines
                // it with other amounts.
                if (dr.Table.Columns.Contains("ExCardFee") && dr["ExCardFee"] != null && !string.IsNullOrEmpty(dr["ExCardFee"].ToString()))
                {
                    model.ExCardFee = decimal.Parse(dr["ExCardFee"].ToString());
                }
                if (dr.Table.Columns.Contains("IsSubsidy") && dr["IsSubsidy"] != null && !string.IsNullOrEmpty(dr["IsSubsidy"].ToString()))
                {
                    model.IsSubsidy = int.Parse(dr["IsSubsidy"].ToString());
                }
                // Date columns use the same non-empty test. DateTime.Parse then reads back the
                // text that the cell's ToString produced in the current culture. A text column
                // holding a date in a format the current culture cannot read throws
                // FormatException.
                if (dr.Table.Columns.Contains("StartSubsidyTime") && dr["StartSubsidyTime"] != null && !string.IsNullOrEmpty(dr["StartSubsidyTime"].ToString()))
                {
                    model.StartSubsidyTime = DateTime.Parse(dr["StartSubsidyTime"].ToString());
                }
                // StartSubsidyTime and EndSubsidyTime are parsed separately. No check here orders
                // them, and either can be null while the other is set.
                if (dr.Table.Columns.Contains("EndSubsidyTime") && dr["EndSubsidyTime"] != null && !string.IsNullOrEmpty(dr["EndSubsidyTime"].ToString()))
                {
                    model.EndSubsidyTime = DateTime.Parse(dr["EndSubsidyTime"].ToString());
                }
                // SubsidyMode is kept as the raw integer from the table. Its possible values are
                // not checked or mapped here.
                if (dr.Table.Columns.Contains("SubsidyMode") && dr["SubsidyMode"] != null && !string.IsNullOrEmpty(dr["SubsidyMode"].ToString()))
                {
                    model.SubsidyMode = int.Parse(dr["SubsidyMode"].ToString());
                }
                // SubsidyTime is a third independent date. It is not derived from or compared with
                // the start and end times above.
                if (dr.Table.Columns.Contains("SubsidyTime") && dr["SubsidyTime"] != null && !string.IsNullOrEmpty(dr["SubsidyTime"].ToString()))
                {
                    model.SubsidyTime = DateTime.Parse(dr["SubsidyTime"].ToString());
                }
                // SubsidyDay is read as a plain int with no range check, so any whole number in
                // the cell is accepted.
                if (dr.Table.Columns.Contains("SubsidyDay") && dr["SubsidyDay"] != null && !string.IsNullOrEmpty(dr["SubsidyDay"].ToString()))
                {
                    model.SubsidyDay = int.Parse(dr["SubsidyDay"].ToString());
                }
                // ZeroMode, like SubsidyMode, is copied as a raw integer without validation.
                if (dr.Table.Columns.Contains("ZeroMode") && dr["ZeroMode"] != null && !string.IsNullOrEmpty(dr["ZeroMode"].ToString()))
                {
                    model.ZeroMode = int.Parse(dr["ZeroMode"].ToString());
                }
                // Channel rates stay decimal, so a rate such as 0.0038 keeps all its digits. They
                // are stored as read, with no scaling between percent and fraction.
                if (dr.Table.Columns.Contains("WechatRate") && dr["WechatRate"] != null && !string.IsNullOrEmpty(dr["WechatRate"].ToString()))
                {
                    model.WechatRate = decimal.Parse(dr["WechatRate"].ToString());
                }
                // AlipayRate is handled exactly like WechatRate. The two rates never affect each
                // other here.
                if (dr.Table.Columns.Contains("AlipayRate") && dr["AlipayRate"] != null && !string.IsNullOrEmpty(dr["AlipayRate"].ToString()))
                {
                    model.AlipayRate = decimal.Parse(dr["AlipayRate"].ToString());
                }
                // TradingTimeID is copied as text. TimeNo and TimeName come from the joined
                // trading time table and are copied as text when the row contains those columns.
                if (dr.Table.Columns.Contains("TradingTimeID") && dr["TradingTimeID"] != null)
                {
                    // Unlike the numeric fields, a NULL cell here gives an empty string rather
                    // than null. An unset trading time can therefore appear as "" or null,
                    // depending on whether the column was selected.
                    model.TradingTimeID = dr["TradingTimeID"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeNo") && dr["TimeNo"] != null)
                {
                    model.TimeNo = dr["TimeNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeName") && dr["TimeName"] != null)
                {
                    model.TimeName = dr["TimeName"].ToString();
                }
                // IsTrade returns to the int path with the empty-text guard, so a NULL cell leaves
                // it null.
                if (dr.Table.Columns.Contains("IsTrade") && dr["IsTrade"] != null && !string.IsNullOrEmpty(dr["IsTrade"].ToString()))
                {
                    model.IsTrade = int.Parse(dr["IsTrade"].ToString());
                }
                // MaxSingles is read as decimal, independent of LimitMoney above. Both limits are
                // copied as they are, without comparing them.
                if (dr.Table.Columns.Contains("MaxSingles") && dr["MaxSingles"] != null && !string.IsNullOrEmpty(dr["MaxSingles"].ToString()))
                {
                    model.MaxSingles = decimal.Parse(dr["MaxSingles"].ToString());
                }
                // SingleTimeCount is a whole number parsed with int.Parse, so only integer text is
                // accepted.
                if (dr.Table.Columns.Contains("SingleTimeCount") && dr["SingleTimeCount"] != null && !string.IsNullOrEmpty(dr["SingleTimeCount"].ToString()))
                {
                    model.SingleTimeCount = int.Parse(dr["SingleTimeCount"].ToString());
                }
                // MonLimitAmount and MonLimitNumber are read separately, as a decimal amount and
                // an int count.
                if (dr.Table.Columns.Contains("MonLimitAmount") && dr["MonLimitAmount"] != null && !string.IsNullOrEmpty(dr["MonLimitAmount"].ToString()))
                {
                    model.MonLimitAmount = decimal.Parse(dr["MonLimitAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("MonLimitNumber") && dr["MonLimitNumber"] != null && !string.IsNullOrEmpty(dr["MonLimitNumber"].ToString()))
                {
                    model.MonLimitNumber = int.Parse(dr["MonLimitNumber"].ToString());
                }
                // OrderingMealsRefunCount is read as an int with the same NULL handling as the
                // other counts.
                if (dr.Table.Columns.Contains("OrderingMealsRefunCount") && dr["OrderingMealsRefunCount"] != null && !string.IsNullOrEmpty(dr["OrderingMealsRefunCount"].ToString()))
                {
                    model.OrderingMealsRefunCount = int.Parse(dr["OrderingMealsRefunCount"].ToString());
                }
                // DeductionPriority is copied as an integer. Comparing it across wallet types is
                // left to the caller.
                if (dr.Table.Columns.Contains("DeductionPriority") && dr["DeductionPriority"] != null && !string.IsNullOrEmpty(dr["DeductionPriority"].ToString()))
                {
                    model.DeductionPriority = int.Parse(dr["DeductionPriority"].ToString());
                }
                // OverdraftAmount is read like the other amounts. A NULL cell leaves it null,
                // which callers see as distinct from an explicit 0.
                if (dr.Table.Columns.Contains("OverdraftAmount") && dr["OverdraftAmount"] != null && !string.IsNullOrEmpty(dr["OverdraftAmount"].ToString()))
                {
                    model.OverdraftAmount = decimal.Parse(dr["OverdraftAmount"].ToString());
                }
                // IsEnabled is parsed with decimal.Parse, not int.Parse, so text such as "1" and
                // "1.0" both convert. The result is assigned to the member inherited from
                // AbsModel.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                // CreateBy, ModifyBy and Remarks are text audit fields. As with the other strings,
                // a NULL cell gives "" here.
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // CreateDate and ModifyDate use the guarded DateTime path, so NULL leaves them
                // null and unparseable text throws.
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
                // Each block writes only its own property, so the blocks can be reordered freely.
                // The only effect of their order is which bad cell raises an exception first. The
                // Water* limits read here are independent of the similarly named limits above.
                if (dr.Table.Columns.Contains("WaterLimitMoney") && dr["WaterLimitMoney"] != null && !string.IsNullOrEmpty(dr["WaterLimitMoney"].ToString()))
                {
                    model.WaterLimitMoney = decimal.Parse(dr["WaterLimitMoney"].ToString());
                }
                // WaterLimitTime is an int count, parsed with int.Parse.
                if (dr.Table.Columns.Contains("WaterLimitTime") && dr["WaterLimitTime"] != null && !string.IsNullOrEmpty(dr["WaterLimitTime"].ToString()))
                {
                    model.WaterLimitTime = int.Parse(dr["WaterLimitTime"].ToString());
                }
                // WaterMonLimitAmount is a decimal amount, parsed with decimal.Parse.
                if (dr.Table.Columns.Contains("WaterMonLimitAmount") && dr["WaterMonLimitAmount"] != null && !string.IsNullOrEmpty(dr["WaterMonLimitAmount"].ToString()))
                {
                    model.WaterMonLimitAmount = decimal.Parse(dr["WaterMonLimitAmount"].ToString());
                }
                // WaterMonLimitNumber is the last column read. Any further columns in the row are
                // ignored.
                if (dr.Table.Columns.Contains("WaterMonLimitNumber") && dr["WaterMonLimitNumber"] != null && !string.IsNullOrEmpty(dr["WaterMonLimitNumber"].ToString()))
                {
                    model.WaterMonLimitNumber = int.Parse(dr["WaterMonLimitNumber"].ToString());
                }
            }
            // This is reached for a null row, for a row with no matching columns, and for a fully
            // matched row alike, so the result is never null.
            return model;
        }

        /// <summary>
        /// Converts every row of a table into instances, in the same order as dt.Rows, by
        /// delegating each row to ToModel.
        /// </summary>
        public static IList<CardType_Info> ToList(DataTable dt)
        {
            // Empty input yields null rather than an empty list, so callers must null-check before
            // iterating or reading Count. A query returning zero rows gives null, and one
            // returning a single row gives a list of one.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            // A new List is created on each call. The caller owns it and may change it without
            // affecting anything here.
            IList<CardType_Info> modelList = new List<CardType_Info>();
            // Rows are visited in table order with no filtering, deduplication or sorting, so two
            // identical rows produce two separate instances.
            foreach (DataRow dr in dt.Rows)
            {
                // A FormatException from ToModel on any row stops the loop and propagates, and the
                // instances already built for earlier rows are not returned.
                modelList.Add(ToModel(dr));
            }

            // The list holds exactly dt.Rows.Count entries, at least one, because empty tables
            // returned earlier.
            return modelList;
        }
        #endregion
    }
}
