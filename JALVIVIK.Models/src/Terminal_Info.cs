/*
 * Holds the configuration and status of one terminal (machine) record and builds instances of it
 * from ADO.NET data. Most properties carry a table column name through TableColumn and are exposed
 * to data-contract serialization through DataMember. Some plain-string properties match names
 * listed in ForeignKey attributes on their sibling ID properties. Three read-only Text properties
 * turn numeric codes into Chinese display labels each time they are read. ToList walks a DataTable
 * and sends every row through ToModel, which copies each present, non-empty column into a new
 * instance; the class keeps no static or shared state.
 */
using CP.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// With DataContract present, DataContractSerializer sends only members marked DataMember, so
    /// the three Text properties are not serialized. ID, IsEnabled, CreateBy, CreateDate, ModifyBy,
    /// ModifyDate and Remarks are not declared here; they are inherited from AbsModel and are still
    /// filled by ToModel.
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("Terminal_Info")]
    public class Terminal_Info : AbsModel
    {
        #region Model
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// 商戶ID
        /// </summary>
        [DataMember]
        [TableColumn("BusinessID")]
        [ForeignKey("Business_Info", "BusinessName", "ID", "left join", "tb")]
        public string BusinessID { get; set; }

        /// <summary>
        /// BusinessName has a DataMember but no TableColumn. Its name is the second argument of the
        /// ForeignKey attribute on BusinessID, which pairs Business_Info and its ID with a left
        /// join under the alias tb.
        /// </summary>
        [DataMember]
        public string BusinessName { get; set; }

        /// <summary>
        /// 机台编号
        /// </summary>
        [DataMember]
        [TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        [DataMember]
        [TableColumn("TerminalNo")]
        public string TerminalNo { get; set; }
        /// <summary>
        /// 机台名称
        /// </summary>
        [DataMember]
        [TableColumn("TerminalName")]
        public string TerminalName { get; set; }
        /// <summary>
        /// 机器类型
        /// </summary>
        [DataMember]
        [TableColumn("TerminalType")]
        [ForeignKey("DataDictionary_Info", "DictionaryContent as TerminalTypeName", "ID", "left join", "td1")]
        public string TerminalType { get; set; }
        /// <summary>
        /// TerminalTypeName likewise has no TableColumn. The ForeignKey on TerminalType selects
        /// DictionaryContent from DataDictionary_Info under the alias TerminalTypeName, which is
        /// this property's name.
        /// </summary>
        [DataMember]
        public string TerminalTypeName { get; set; }


        /// <summary>
        /// 购买者
        /// </summary>
        [DataMember]
        [TableColumn("Purchase")]
        public string Purchase { get; set; }
        /// <summary>
        /// 机台地址
        /// </summary>
        [DataMember]
        [TableColumn("Address")]
        public string Address { get; set; }
        /// <summary>
        /// 通信方式（0、COM口通讯 1、TCP通信 2、无线通讯）
        /// </summary>
        [DataMember]
        [TableColumn("CommMode")]
        public int? CommMode { get; set; }

        /// <summary>
        /// Has no setter, column or DataMember, so it is recomputed from CommMode on every read and
        /// never stored. For example, CommMode = 1 reads as "TCP通信", and that tells how IPSerialNo
        /// and BaudRatePort should be read.
        /// </summary>
        public string CommModeText
        {
            get
            {
                // Switching on an int? means a constant case matches only when CommMode has a
                // value equal to that constant. A null CommMode skips every case and reaches
                // default.
                switch (CommMode)
                {
                    case 0:
                        return "COM口通讯";
                    case 1:
                        return "TCP通信";
                    case 2:
                        return "无线通讯";
                    default:
                        // Returns an empty string, never null, both for a null CommMode and for
                        // any unlisted code such as 3 or -1, so callers can show the result
                        // directly.
                        return "";
                }
            }
        }

        /// <summary>
        /// 如果通讯方式是TCP为ip地址，串口为串口号
        /// </summary>
        [DataMember]
        [TableColumn("IPSerialNo")]
        public string IPSerialNo { get; set; }
        /// <summary>
        /// 如果串口传输的话为波特率，TCP,为IP端口
        /// </summary>
        [DataMember]
        [TableColumn("BaudRatePort")]
        public int? BaudRatePort { get; set; }
        /// <summary>
        /// 是否在线(0、离线1、在线)
        /// </summary>
        [DataMember]
        [TableColumn("IsOnline")]
        public int? IsOnline { get; set; }

        /// <summary>
        /// 上次连接时候的IP地址
        /// </summary>
        [DataMember]
        [TableColumn("LastIP")]
        public string LastIP { get; set; }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        [DataMember]
        [TableColumn("LastTime")]
        public DateTime? LastTime { get; set; }
        /// <summary>
        /// 交易名称
        /// </summary>
        [DataMember]
        [TableColumn("TradingTimeID")]
        [ForeignKey("TradingTime_Info", "TimeNo,TimeName", "ID", "left join", "tt1")]
        public string TradingTimeID { get; set; }

        /// <summary>
        /// TimeNo and TimeName are the two names in the comma-separated column list
        /// "TimeNo,TimeName" of the ForeignKey on TradingTimeID, which joins TradingTime_Info under
        /// the alias tt1. Neither has a TableColumn.
        /// </summary>
        [DataMember]
        public string TimeNo { get; set; }
        /// <summary>
        /// Like TimeNo, this is a plain DataMember string with no column of its own. ToModel does
        /// not read a column for it.
        /// </summary>
        [DataMember]
        public string TimeName { get; set; }

        /// <summary>
        /// 扣费优先级
        /// </summary>
        [DataMember]
        [TableColumn("DeductionPriority")]
        public int? DeductionPriority { get; set; }

        /// <summary>
        /// 是否启用组消费限额(0、关闭 1、启用)
        /// </summary>
        [DataMember]
        [TableColumn("IsCardTypelimit")]
        public int? IsCardTypelimit { get; set; }
        /// <summary>
        /// 是否开启次数验证(0、关闭 1、开启)
        /// </summary>
        [DataMember]
        [TableColumn("IsCardTypeCount")]
        public int? IsCardTypeCount { get; set; }
        /// <summary>
        /// 是否开启定额验证(0、关闭 1、开启)
        /// </summary>
        [DataMember]
        [TableColumn("IsCardTypeQuota")]
        public int? IsCardTypeQuota { get; set; }
        /// <summary>
        /// 是否开启时段验证(0、关闭 1、开启)
        /// </summary>
        [DataMember]
        [TableColumn("IsCardTypeTimeConsum")]
        public int? IsCardTypeTimeConsum { get; set; }
        /// <summary>
        /// 是否开启折扣验证(0、关闭 1、开启)
        /// </summary>
        [DataMember]
        [TableColumn("IsCardTypeDiscount")]
        public int? IsCardTypeDiscount { get; set; }
        /// <summary>
        /// 是否开启机台验证(0、关闭 1、开启)
        /// </summary>
        [DataMember]
        [TableColumn("IsCardTypeTerminal")]
        public int? IsCardTypeTerminal { get; set; }
        /// <summary>
        /// 启用时间
        /// </summary>
        [DataMember]
        [TableColumn("StartDate")]
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// 停用时间
        /// </summary>
        [DataMember]
        [TableColumn("EndDate")]
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// 功能密码
        /// </summary>
        [DataMember]
        [TableColumn("FunctionPassWord")]
        public string FunctionPassWord { get; set; }
        /// <summary>
        /// 机台密码
        /// </summary>
        [DataMember]
        [TableColumn("TerminalPassWord")]
        public string TerminalPassWord { get; set; }
        /// <summary>
        /// 一卡通刷卡间隔(秒)
        /// </summary>
        [DataMember]
        [TableColumn("SingleCardInterval")]
        public int? SingleCardInterval { get; set; }

        /// <summary>
        /// The raw consumption-mode code stored in the ConsumptionMode column. ConsumptionModeText
        /// below decodes values 0 through 10, and ToModel fills it with int.Parse only when the
        /// column text is non-empty.
        /// </summary>
        [DataMember]
        [TableColumn("ConsumptionMode")]
        public int? ConsumptionMode { get; set; }

        /// <summary>
        /// 消费模式(0、定额消费 1、普通消费 2、时段固定消费(后台扣费) 3、菜单消费 4、充值机 5、退款机 6、计时消费 7、计次消费 8、订餐 9、取餐 10、退餐)
        /// </summary>
        public string ConsumptionModeText
        {
            get
            {
                // Same nullable switch as CommModeText. For example, ConsumptionMode = 8 yields
                // "订餐" and 10 yields "退餐", while null, negatives and 11 or more fall to default.
                switch (ConsumptionMode)
                {
                    case 0: return "定额消费";
                    case 1: return "普通消费";
                    case 2: return "时段固定消费(后台扣费)";
                    case 3: return "菜单消费";
                    case 4: return "充值机";
                    case 5: return "退款机";
                    case 6: return "计时消费";
                    case 7: return "计次消费";
                    case 8: return "订餐";
                    case 9: return "取餐";
                    case 10: return "退餐";
                    // An empty string covers every value outside 0 to 10, including null, so the
                    // label is never null.
                    default: return "";
                }
            }
        }

        /// <summary>
        /// IP
        /// </summary>
        [DataMember]
        [TableColumn("IPAddress")]
        public string IPAddress { get; set; }
        /// <summary>
        /// 掩码
        /// </summary>
        [DataMember]
        [TableColumn("SubnetMask")]
        public string SubnetMask { get; set; }
        /// <summary>
        /// Mac地址
        /// </summary>
        [DataMember]
        [TableColumn("MacAddress")]
        public string MacAddress { get; set; }
        /// <summary>
        /// 网关
        /// </summary>
        [DataMember]
        [TableColumn("Gateway")]
        public string Gateway { get; set; }
        /// <summary>
        /// 扣款方式:0:无 1:自由  2:定额
        /// </summary>
        [DataMember]
        [TableColumn("DecMethod")]
        public int? DecMethod { get; set; }

        /// <summary>
        /// 扣款方式:0:无 1:自由  2:定额
        /// </summary>
        public string DecMethodText
        {
            get
            {
                // DecMethod follows the same pattern: 0, 1 and 2 map to "无", "自由" and "定额". For
                // example, DecMethod = 2 shows as "定额".
                switch (DecMethod)
                {
                    case 0: return "无";
                    case 1: return "自由";
                    case 2: return "定额";
                    // A null DecMethod or a code such as 3 produces an empty string, not "无". That
                    // keeps "no value" apart from the explicit code 0.
                    default: return "";
                }
            }
        }





        /// <summary>
        /// 备用字段1
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }
        /// <summary>
        /// 备用字段2
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        /// <summary>
        /// 备用字段3
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }

        /// <summary>
        /// 工作状态
        /// </summary>
        [DataMember]
        [TableColumn("WorkState")]
        public int? WorkState { get; set; }

        /// <summary>
        /// 工作模式：0 定时定量计费模式 1 时间计费模式 2 定时专用模式 3 自动查询模式(充值机)
        /// </summary>
        [DataMember]
        [TableColumn("WordMode")]
        public int? WordMode { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [DataMember]
        [TableColumn("UnitPrice")]
        public decimal? UnitPrice { get; set; }

        /// <summary>
        /// 计费周期
        /// </summary>
        [DataMember]
        [TableColumn("BillingCycle")]
        public int? BillingCycle { get; set; }

        /// <summary>
        /// 标准计费方式：1、定额消费模式 2、按量消费模式
        /// </summary>
        [DataMember]
        [TableColumn("isFixedAmount")]
        public int? IsFixedAmount { get; set; }

        /// <summary>
        /// 费用扣取延时大小
        /// </summary>
        [DataMember]
        [TableColumn("FeeDeductionDelay")]
        public int? FeeDeductionDelay { get; set; }
        /// <summary>
        /// 联网方式:1、GPRS联网 2、适配器上网
        /// </summary>
        [DataMember]
        [TableColumn("ConnectionMode")]
        public int? ConnectionMode { get; set; }
        /// <summary>
        /// 计数器脉冲数量
        /// </summary>
        [DataMember]
        [TableColumn("CalibrationPulse")]
        public int? CalibrationPulse { get; set; }
        /// <summary>
        /// 日限额
        /// </summary>
        [DataMember]
        [TableColumn("DailyLimit")]
        public decimal? DailyLimit { get; set; }
        /// <summary>
        /// 月限额
        /// </summary>
        [DataMember]
        [TableColumn("MonthlyLimit")]
        public decimal? MonthlyLimit { get; set; }

        /// <summary>
        /// 机台软件版本
        /// </summary>
        [DataMember]
        [TableColumn("SoftVersionNo")]
        public string SoftVersionNo { get; set; }

        #endregion Model

        /// <summary>
        /// DataRow转化
        /// </summary>
        public static Terminal_Info ToModel(DataRow dr)
        {
            // The instance is created before the null check, so a null row returns an empty model
            // with every property at its default rather than returning null.
            Terminal_Info model = new Terminal_Info();
            if (dr != null)
            {
                // Each assignment first tests Columns.Contains, so a row from a query that selects
                // only some columns still converts and leaves the missing properties null. The
                // DataRow indexer returns DBNull.Value rather than null for SQL NULL, so a NULL
                // string column arrives as "" through DBNull.ToString().
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("BusinessID") && dr["BusinessID"] != null)
                {
                    model.BusinessID = dr["BusinessID"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalName") && dr["TerminalName"] != null)
                {
                    model.TerminalName = dr["TerminalName"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalType") && dr["TerminalType"] != null)
                {
                    model.TerminalType = dr["TerminalType"].ToString();
                }
                if (dr.Table.Columns.Contains("Purchase") && dr["Purchase"] != null)
                {
                    model.Purchase = dr["Purchase"].ToString();
                }
                if (dr.Table.Columns.Contains("Address") && dr["Address"] != null)
                {
                    model.Address = dr["Address"].ToString();
                }
                // For numeric columns, the IsNullOrEmpty test catches DBNull, whose ToString() is
                // "", so a NULL leaves CommMode null. Text "1" parses to 1, but non-integer text
                // such as "1.5" makes int.Parse throw FormatException, and that exception leaves
                // ToModel.
                if (dr.Table.Columns.Contains("CommMode") && dr["CommMode"] != null && !string.IsNullOrEmpty(dr["CommMode"].ToString()))
                {
                    model.CommMode = int.Parse(dr["CommMode"].ToString());
                }
                if (dr.Table.Columns.Contains("IPSerialNo") && dr["IPSerialNo"] != null)
                {
                    model.IPSerialNo = dr["IPSerialNo"].ToString();
                }
                // Parsed like CommMode. A value such as 9600 or 8080 arrives as its decimal text
                // and returns to the same int.
                if (dr.Table.Columns.Contains("BaudRatePort") && dr["BaudRatePort"] != null && !string.IsNullOrEmpty(dr["BaudRatePort"].ToString()))
                {
                    model.BaudRatePort = int.Parse(dr["BaudRatePort"].ToString());
                }
                if (dr.Table.Columns.Contains("IsOnline") && dr["IsOnline"] != null && !string.IsNullOrEmpty(dr["IsOnline"].ToString()))
                {
                    model.IsOnline = int.Parse(dr["IsOnline"].ToString());
                }
                if (dr.Table.Columns.Contains("LastIP") && dr["LastIP"] != null)
                {
                    model.LastIP = dr["LastIP"].ToString();
                }
                // DateTime.Parse reads the text that ToString() produced for the cell. Both use
                // the current culture, so a DateTime column round-trips, while a text column in a
                // format foreign to that culture throws FormatException.
                if (dr.Table.Columns.Contains("LastTime") && dr["LastTime"] != null && !string.IsNullOrEmpty(dr["LastTime"].ToString()))
                {
                    model.LastTime = DateTime.Parse(dr["LastTime"].ToString());
                }
                // Only the ID is copied here. The joined TimeNo and TimeName are not read from the
                // row by this method.
                if (dr.Table.Columns.Contains("TradingTimeID") && dr["TradingTimeID"] != null)
                {
                    model.TradingTimeID = dr["TradingTimeID"].ToString();
                }
                // The IsCardType flags that follow are parsed one by one with int.Parse, so a NULL
                // leaves that flag null rather than 0. Callers must tell null apart from the
                // documented 0 (off) and 1 (on).
                if (dr.Table.Columns.Contains("DeductionPriority") && dr["DeductionPriority"] != null && !string.IsNullOrEmpty(dr["DeductionPriority"].ToString()))
                {
                    model.DeductionPriority = int.Parse(dr["DeductionPriority"].ToString());
                }
                if (dr.Table.Columns.Contains("IsCardTypelimit") && dr["IsCardTypelimit"] != null && !string.IsNullOrEmpty(dr["IsCardTypelimit"].ToString()))
                {
                    model.IsCardTypelimit = int.Parse(dr["IsCardTypelimit"].ToString());
                }
                if (dr.Table.Columns.Contains("IsCardTypeCount") && dr["IsCardTypeCount"] != null && !string.IsNullOrEmpty(dr["IsCardTypeCount"].ToString()))
                {
                    model.IsCardTypeCount = int.Parse(dr["IsCardTypeCount"].ToString());
                }
                if (dr.Table.Columns.Contains("IsCardTypeQuota") && dr["IsCardTypeQuota"] != null && !string.IsNullOrEmpty(dr["IsCardTypeQuota"].ToString()))
                {
                    model.IsCardTypeQuota = int.Parse(dr["IsCardTypeQuota"].ToString());
                }
                if (dr.Table.Columns.Contains("IsCardTypeTimeConsum") && dr["IsCardTypeTimeConsum"] != null && !string.IsNullOrEmpty(dr["IsCardTypeTimeConsum"].ToString()))
                {
                    model.IsCardTypeTimeConsum = int.Parse(dr["IsCardTypeTimeConsum"].ToString());
                }
                if (dr.Table.Columns.Contains("IsCardTypeDiscount") && dr["IsCardTypeDiscount"] != null && !string.IsNullOrEmpty(dr["IsCardTypeDiscount"].ToString()))
                {
                    model.IsCardTypeDiscount = int.Parse(dr["IsCardTypeDiscount"].ToString());
                }
                if (dr.Table.Columns.Contains("IsCardTypeTerminal") && dr["IsCardTypeTerminal"] != null && !string.IsNullOrEmpty(dr["IsCardTypeTerminal"].ToString()))
                {
                    model.IsCardTypeTerminal = int.Parse(dr["IsCardTypeTerminal"].ToString());
                }
                if (dr.Table.Columns.Contains("StartDate") && dr["StartDate"] != null && !string.IsNullOrEmpty(dr["StartDate"].ToString()))
                {
                    model.StartDate = DateTime.Parse(dr["StartDate"].ToString());
                }
                if (dr.Table.Columns.Contains("EndDate") && dr["EndDate"] != null && !string.IsNullOrEmpty(dr["EndDate"].ToString()))
                {
                    model.EndDate = DateTime.Parse(dr["EndDate"].ToString());
                }
                // Password columns are copied as plain strings exactly as stored. A NULL becomes
                // "" through DBNull.ToString() rather than null.
                if (dr.Table.Columns.Contains("FunctionPassWord") && dr["FunctionPassWord"] != null)
                {
                    model.FunctionPassWord = dr["FunctionPassWord"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalPassWord") && dr["TerminalPassWord"] != null)
                {
                    model.TerminalPassWord = dr["TerminalPassWord"].ToString();
                }
                // The interval in seconds is parsed as an int, so "3" becomes 3. An empty or NULL
                // cell leaves the property null.
                if (dr.Table.Columns.Contains("SingleCardInterval") && dr["SingleCardInterval"] != null && !string.IsNullOrEmpty(dr["SingleCardInterval"].ToString()))
                {
                    model.SingleCardInterval = int.Parse(dr["SingleCardInterval"].ToString());
                }
                // Sets the code that ConsumptionModeText decodes. A row holding 3 will read back
                // as "菜单消费".
                if (dr.Table.Columns.Contains("ConsumptionMode") && dr["ConsumptionMode"] != null && !string.IsNullOrEmpty(dr["ConsumptionMode"].ToString()))
                {
                    model.ConsumptionMode = int.Parse(dr["ConsumptionMode"].ToString());
                }
                if (dr.Table.Columns.Contains("IPAddress") && dr["IPAddress"] != null)
                {
                    model.IPAddress = dr["IPAddress"].ToString();
                }
                if (dr.Table.Columns.Contains("SubnetMask") && dr["SubnetMask"] != null)
                {
                    model.SubnetMask = dr["SubnetMask"].ToString();
                }
                if (dr.Table.Columns.Contains("MacAddress") && dr["MacAddress"] != null)
                {
                    model.MacAddress = dr["MacAddress"].ToString();
                }
                if (dr.Table.Columns.Contains("Gateway") && dr["Gateway"] != null)
                {
                    model.Gateway = dr["Gateway"].ToString();
                }
                if (dr.Table.Columns.Contains("DecMethod") && dr["DecMethod"] != null && !string.IsNullOrEmpty(dr["DecMethod"].ToString()))
                {
                    model.DecMethod = int.Parse(dr["DecMethod"].ToString());
                }
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                {
                    model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                {
                    model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
                {
                    model.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }
                // IsEnabled belongs to the inherited base and is parsed with decimal.Parse rather
                // than int.Parse. Text "1" becomes 1m, and fractional text such as "1.0" is
                // accepted.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // CreateDate and ModifyDate, both inherited, use the same
                // empty-check-then-DateTime.Parse guard as LastTime.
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
                // Remarks is inherited and copied like other strings, so a NULL becomes an empty
                // string.
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    model.Remarks = dr["Remarks"].ToString();
                }

                // The version text is kept as a string, so a value such as "2.10" keeps its
                // trailing zero.
                if (dr.Table.Columns.Contains("SoftVersionNo") && dr["SoftVersionNo"] != null)
                {
                    model.SoftVersionNo = dr["SoftVersionNo"].ToString();
                }
                #region 工作状态
                // Working-state and billing fields, each copied only when its column exists and
                // holds non-empty text.
                if (dr.Table.Columns.Contains("WorkState") && dr["WorkState"] != null && !string.IsNullOrEmpty(dr["WorkState"].ToString()))
                {
                    model.WorkState = int.Parse(dr["WorkState"].ToString());
                }

                if (dr.Table.Columns.Contains("WordMode") && dr["WordMode"] != null && !string.IsNullOrEmpty(dr["WordMode"].ToString()))
                {
                    model.WordMode = int.Parse(dr["WordMode"].ToString());
                }

                // decimal.Parse keeps the stored scale, so "12.50" becomes 12.50m. It uses the
                // current culture's decimal separator, like the ToString() that produced the text.
                if (dr.Table.Columns.Contains("UnitPrice") && dr["UnitPrice"] != null && !string.IsNullOrEmpty(dr["UnitPrice"].ToString()))
                {
                    model.UnitPrice = decimal.Parse(dr["UnitPrice"].ToString());
                }

                if (dr.Table.Columns.Contains("BillingCycle") && dr["BillingCycle"] != null && !string.IsNullOrEmpty(dr["BillingCycle"].ToString()))
                {
                    model.BillingCycle = int.Parse(dr["BillingCycle"].ToString());
                }

                // The row is read under the lowercase column name isFixedAmount, which matches its
                // TableColumn attribute, while the property is spelled IsFixedAmount.
                if (dr.Table.Columns.Contains("isFixedAmount") && dr["isFixedAmount"] != null && !string.IsNullOrEmpty(dr["isFixedAmount"].ToString()))
                {
                    model.IsFixedAmount = int.Parse(dr["isFixedAmount"].ToString());
                }

                if (dr.Table.Columns.Contains("FeeDeductionDelay") && dr["FeeDeductionDelay"] != null && !string.IsNullOrEmpty(dr["FeeDeductionDelay"].ToString()))
                {
                    model.FeeDeductionDelay = int.Parse(dr["FeeDeductionDelay"].ToString());
                }

                if (dr.Table.Columns.Contains("ConnectionMode") && dr["ConnectionMode"] != null && !string.IsNullOrEmpty(dr["ConnectionMode"].ToString()))
                {
                    model.ConnectionMode = int.Parse(dr["ConnectionMode"].ToString());
                }

                if (dr.Table.Columns.Contains("CalibrationPulse") && dr["CalibrationPulse"] != null && !string.IsNullOrEmpty(dr["CalibrationPulse"].ToString()))
                {
                    model.CalibrationPulse = int.Parse(dr["CalibrationPulse"].ToString());
                }

                // DailyLimit and MonthlyLimit are parsed as decimals, so amounts such as 100.00
                // keep their fraction. NULL leaves them null, which is distinct from a limit of 0.
                if (dr.Table.Columns.Contains("DailyLimit") && dr["DailyLimit"] != null && !string.IsNullOrEmpty(dr["DailyLimit"].ToString()))
                {
                    model.DailyLimit = decimal.Parse(dr["DailyLimit"].ToString());
                }

                if (dr.Table.Columns.Contains("MonthlyLimit") && dr["MonthlyLimit"] != null && !string.IsNullOrEmpty(dr["MonthlyLimit"].ToString()))
                {
                    model.MonthlyLimit = decimal.Parse(dr["MonthlyLimit"].ToString());
                }
                #endregion
            }
            // Columns that are absent, NULL or (for numeric and date fields) empty leave their
            // properties at null. The caller therefore always receives a non-null instance.
            return model;
        }

        /// <summary>
        /// DataTable转化
        /// </summary>
        public static IList<Terminal_Info> ToList(DataTable dt)
        {

            // A null table and a table with zero rows both return null rather than an empty list,
            // so callers must check for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            // The list keeps the order of dt.Rows, and its count equals the row count, because
            // each row adds exactly one model.
            IList<Terminal_Info> modelList = new List<Terminal_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // Each row is converted by ToModel. One unparsable numeric or date cell throws
                // from there and aborts the whole conversion, so no partial list is returned.
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }

    }

}
