/*
 * Describes a terminal's consumption schedule of four time slots, each with start and end times
 * held as text such as "10:10", a fixed amount, a consumption mode code and a charge type code.
 * The ForeignKey attribute on TerminalID names Terminal_Info, the columns TerminalCode, TerminalNo
 * and TerminalName, the key ID, a left join and the alias tert. Those three properties have
 * DataMember but no TableColumn, so only query results that include them fill them. ToModel builds
 * one instance from a DataRow and ToList maps a DataTable. The Text properties turn stored codes
 * into Chinese labels through two private lookups.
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
    /// 终端消费时段表
    /// </summary>
    [Serializable, DataContract, TableName("TerminalTime_Info")]
    public class TerminalTime_Info : AbsModel
    {
        /// <summary>
        /// 终端机器ID
        /// </summary>
        [DataMember, TableColumn("TerminalID"), ForeignKey("Terminal_Info",
            "TerminalCode,TerminalNo,TerminalName", "ID", "left join", "tert")]
        public string TerminalID { get; set; }

        /// <summary>
        /// 终端机器编号
        /// </summary>
        [DataMember]
        public string TerminalCode { get; set; }

        /// <summary>
        /// 终端机器编码
        /// </summary>
        [DataMember]
        public string TerminalNo { get; set; }

        /// <summary>
        /// 终端机器名称
        /// </summary>
        [DataMember]
        public string TerminalName { get; set; }

        /// <summary>
        /// 时间1开始  字符：10:10
        /// </summary>
        [DataMember, TableColumn("TimeStartFirst")]
        public string TimeStartFirst { get; set; }

        /// <summary>
        /// 时间1结束  字符：10:30
        /// </summary>
        [DataMember, TableColumn("TimeEndFirst")]
        public string TimeEndFirst { get; set; }

        /// <summary>
        /// 时间2开始
        /// </summary>
        [DataMember, TableColumn("TimeStartSec")]
        public string TimeStartSec { get; set; }

        /// <summary>
        /// 时间2结束
        /// </summary>
        [DataMember, TableColumn("TimeEndSec")]
        public string TimeEndSec { get; set; }

        /// <summary>
        /// 时间3开始
        /// </summary>
        [DataMember, TableColumn("TimeStartThird")]
        public string TimeStartThird { get; set; }

        /// <summary>
        /// 时间3结束
        /// </summary>
        [DataMember, TableColumn("TimeEndThird")]
        public string TimeEndThird { get; set; }

        /// <summary>
        /// 时间4开始
        /// </summary>
        [DataMember, TableColumn("TimeStartFourth")]
        public string TimeStartFourth { get; set; }

        /// <summary>
        /// 时间4结束
        /// </summary>
        [DataMember, TableColumn("TimeEndFourth")]
        public string TimeEndFourth { get; set; }

        /// <summary>
        /// 第一个时间段定额金额
        /// </summary>
        [DataMember, TableColumn("DecAmountFirst")]
        public decimal? DecAmountFirst { get; set; }

        /// <summary>
        /// 第二个时间段定额金额
        /// </summary>
        [DataMember, TableColumn("DecAmountSec")]
        public decimal? DecAmountSec { get; set; }

        /// <summary>
        /// 第三个时间段定额金额
        /// </summary>
        [DataMember, TableColumn("DecAmountThird")]
        public decimal? DecAmountThird { get; set; }

        /// <summary>
        /// 第四个时间段定额金额
        /// </summary>
        [DataMember, TableColumn("DecAmountFourth")]
        public decimal? DecAmountFourth { get; set; }

        /// <summary>
        /// 时间模式
        /// </summary>
        [DataMember, TableColumn("ConsumptionModeFirst")]
        public int? ConsumptionModeFirst { get; set; }

        /// <summary>
        /// Read-only display label for the first slot's mode. It has no DataMember or TableColumn,
        /// so DataContract serialization leaves it out, and it is recomputed from the current
        /// ConsumptionModeFirst on every read.
        /// </summary>
        public string ConsumptionModeFirstText
        {
            // A null mode is passed as 0, which GetConsumptionModel has no case for, so an unset
            // slot shows "". A stored 3 shows the menu-consumption label.
            get { return GetConsumptionModel(ConsumptionModeFirst ?? 0); }
        }

        /// <summary>
        /// 时间模式
        /// </summary>
        [DataMember, TableColumn("ConsumptionModeSec")]
        public int? ConsumptionModeSec { get; set; }

        /// <summary>
        /// Same mapping as the first slot, applied to ConsumptionModeSec; slots three and four
        /// repeat it for their own codes.
        /// </summary>
        public string ConsumptionModeSecText
        {
            get { return GetConsumptionModel(ConsumptionModeSec ?? 0); }
        }

        /// <summary>
        /// 时间模式
        /// </summary>
        [DataMember, TableColumn("ConsumptionModeThird")]
        public int? ConsumptionModeThird { get; set; }

        /// <summary>
        /// Third slot's mode label; null again maps to 0 and gives an empty label.
        /// </summary>
        public string ConsumptionModeThirdText
        {
            get { return GetConsumptionModel(ConsumptionModeThird ?? 0); }
        }

        /// <summary>
        /// 时间模式
        /// </summary>
        [DataMember, TableColumn("ConsumptionModeFourth")]
        public int? ConsumptionModeFourth { get; set; }

        public string ConsumptionModeFourthText
        {
            get { return GetConsumptionModel(ConsumptionModeFourth ?? 0); }
        }

        /// <summary>
        /// 收费类型
        /// </summary>
        [DataMember, TableColumn("PayTypeFirst")]
        public int? PayTypeFirst { get; set; }

        /// <summary>
        /// Display label for the first slot's charge type. Like the mode labels, it is not
        /// serialized and is recomputed on each read.
        /// </summary>
        public string PayTypeFirstText
        {
            // Unlike the mode lookup, 0 has its own label here. So a null PayTypeFirst and a
            // stored 0 both show "无" (none), and the text cannot tell them apart.
            get { return GetPayType(PayTypeFirst ?? 0); }
        }

        /// <summary>
        /// 收费类型
        /// </summary>
        [DataMember, TableColumn("PayTypeSec")]
        public int? PayTypeSec { get; set; }

        /// <summary>
        /// Second slot's charge type label, with the same null-to-0 rule.
        /// </summary>
        public string PayTypeSecText
        {
            get { return GetPayType(PayTypeSec ?? 0); }
        }

        /// <summary>
        /// 收费类型
        /// </summary>
        [DataMember, TableColumn("PayTypeThird")]
        public int? PayTypeThird { get; set; }

        public string PayTypeThirdText
        {
            get { return GetPayType(PayTypeThird ?? 0); }
        }

        /// <summary>
        /// 收费类型
        /// </summary>
        [DataMember, TableColumn("PayTypeFourth")]
        public int? PayTypeFourth { get; set; }

        public string PayTypeFourthText
        {
            get { return GetPayType(PayTypeFourth ?? 0); }
        }

        /// <summary>
        /// Builds a slot record from one row in the same way as the renewal model: missing columns
        /// are skipped, and DBNull gives "" for text and null for numbers. TerminalCode, TerminalNo
        /// and TerminalName are read when a joined query returns them.
        /// </summary>
        public static TerminalTime_Info ToModel(DataRow dr)
        {
            // Created before the null check, so a null row still returns an empty instance rather
            // than null.
            var model = new TerminalTime_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                // TerminalID holds the Terminal_Info ID that the join matches on, and it is read
                // as text like the other keys.
                if (dr.Table.Columns.Contains("TerminalID") && dr["TerminalID"] != null)
                {
                    model.TerminalID = dr["TerminalID"].ToString();
                }
                // These three values come from the joined Terminal_Info columns. On a plain query
                // of TerminalTime_Info the columns are absent and the properties stay null.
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
                // Slot times are copied as raw text, with no parsing and no check of the hh:mm
                // form, so whatever the column holds reaches the model unchanged.
                if (dr.Table.Columns.Contains("TimeStartFirst") && dr["TimeStartFirst"] != null)
                {
                    model.TimeStartFirst = dr["TimeStartFirst"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeEndFirst") && dr["TimeEndFirst"] != null)
                {
                    model.TimeEndFirst = dr["TimeEndFirst"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeStartSec") && dr["TimeStartSec"] != null)
                {
                    model.TimeStartSec = dr["TimeStartSec"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeEndSec") && dr["TimeEndSec"] != null)
                {
                    model.TimeEndSec = dr["TimeEndSec"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeStartThird") && dr["TimeStartThird"] != null)
                {
                    model.TimeStartThird = dr["TimeStartThird"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeEndThird") && dr["TimeEndThird"] != null)
                {
                    model.TimeEndThird = dr["TimeEndThird"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeStartFourth") && dr["TimeStartFourth"] != null)
                {
                    model.TimeStartFourth = dr["TimeStartFourth"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeEndFourth") && dr["TimeEndFourth"] != null)
                {
                    model.TimeEndFourth = dr["TimeEndFourth"].ToString();
                }
                // Amounts are parsed with the current culture from the column value's own text. A
                // non-numeric value throws FormatException, and no model is returned.
                if (dr.Table.Columns.Contains("DecAmountFirst") && dr["DecAmountFirst"] != null && !string.IsNullOrEmpty(dr["DecAmountFirst"].ToString()))
                {
                    model.DecAmountFirst = decimal.Parse(dr["DecAmountFirst"].ToString());
                }
                if (dr.Table.Columns.Contains("DecAmountSec") && dr["DecAmountSec"] != null && !string.IsNullOrEmpty(dr["DecAmountSec"].ToString()))
                {
                    model.DecAmountSec = decimal.Parse(dr["DecAmountSec"].ToString());
                }
                if (dr.Table.Columns.Contains("DecAmountThird") && dr["DecAmountThird"] != null && !string.IsNullOrEmpty(dr["DecAmountThird"].ToString()))
                {
                    model.DecAmountThird = decimal.Parse(dr["DecAmountThird"].ToString());
                }
                if (dr.Table.Columns.Contains("DecAmountFourth") && dr["DecAmountFourth"] != null && !string.IsNullOrEmpty(dr["DecAmountFourth"].ToString()))
                {
                    model.DecAmountFourth = decimal.Parse(dr["DecAmountFourth"].ToString());
                }
                // Mode codes are stored as integers and are not checked against the lookup, so an
                // unknown code such as 11 is kept and only its label comes out empty.
                if (dr.Table.Columns.Contains("ConsumptionModeFirst") && dr["ConsumptionModeFirst"] != null && !string.IsNullOrEmpty(dr["ConsumptionModeFirst"].ToString()))
                {
                    model.ConsumptionModeFirst = int.Parse(dr["ConsumptionModeFirst"].ToString());
                }
                if (dr.Table.Columns.Contains("ConsumptionModeSec") && dr["ConsumptionModeSec"] != null && !string.IsNullOrEmpty(dr["ConsumptionModeSec"].ToString()))
                {
                    model.ConsumptionModeSec = int.Parse(dr["ConsumptionModeSec"].ToString());
                }
                if (dr.Table.Columns.Contains("ConsumptionModeThird") && dr["ConsumptionModeThird"] != null && !string.IsNullOrEmpty(dr["ConsumptionModeThird"].ToString()))
                {
                    model.ConsumptionModeThird = int.Parse(dr["ConsumptionModeThird"].ToString());
                }
                if (dr.Table.Columns.Contains("ConsumptionModeFourth") && dr["ConsumptionModeFourth"] != null && !string.IsNullOrEmpty(dr["ConsumptionModeFourth"].ToString()))
                {
                    model.ConsumptionModeFourth = int.Parse(dr["ConsumptionModeFourth"].ToString());
                }
                // Each slot's charge type is parsed separately, so one slot can be fixed-amount
                // while another is free. A null slot stays null, and its label falls back through
                // the null-to-0 rule of the Text properties.
                if (dr.Table.Columns.Contains("PayTypeFirst") && dr["PayTypeFirst"] != null && !string.IsNullOrEmpty(dr["PayTypeFirst"].ToString()))
                {
                    model.PayTypeFirst = int.Parse(dr["PayTypeFirst"].ToString());
                }
                if (dr.Table.Columns.Contains("PayTypeSec") && dr["PayTypeSec"] != null && !string.IsNullOrEmpty(dr["PayTypeSec"].ToString()))
                {
                    model.PayTypeSec = int.Parse(dr["PayTypeSec"].ToString());
                }
                if (dr.Table.Columns.Contains("PayTypeThird") && dr["PayTypeThird"] != null && !string.IsNullOrEmpty(dr["PayTypeThird"].ToString()))
                {
                    model.PayTypeThird = int.Parse(dr["PayTypeThird"].ToString());
                }
                if (dr.Table.Columns.Contains("PayTypeFourth") && dr["PayTypeFourth"] != null && !string.IsNullOrEmpty(dr["PayTypeFourth"].ToString()))
                {
                    model.PayTypeFourth = int.Parse(dr["PayTypeFourth"].ToString());
                }

                // IsEnabled and the audit fields below belong to AbsModel. IsEnabled must hold
                // numeric text; for example, 1 gives 1.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // Dates round-trip through ToString and DateTime.Parse under the current culture,
                // and the default format drops fractional seconds.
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
                // The renewal mapper in TerminalRenewal_Info does not read OperatorName; this one
                // fills it whenever the query returns that column.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// Builds one model per row, in row order, by calling ToModel. An exception from any row
        /// ends the call without returning a list.
        /// </summary>
        public static IList<TerminalTime_Info> ToList(DataTable dt)
        {
            // Returns null rather than an empty list for a null or empty table, so callers must
            // null-check.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            var modelList = new List<TerminalTime_Info>();
            // Rows are mapped one by one with no de-duplication, so two rows with the same ID give
            // two separate models.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }

        /// <summary>
        /// Maps a consumption mode code to its Chinese label: 1 ordinary, 2 fixed-amount slot
        /// consumption charged in the background, 3 menu, 4 top-up machine, 5 refund machine, 6
        /// timed, 7 counted per use, 8 meal ordering, 9 meal pickup, 10 meal return.
        /// </summary>
        private string GetConsumptionModel(int type)
        {
            // For example, ConsumptionModeFourth = 7 reaches case 7, and ConsumptionModeFourthText
            // returns the per-use label. The switch keeps no state, so the same code always gives
            // the same text.
            switch (type)
            {
                case 1:
                    return "普通消费";
                case 2:
                    return "时段固定消费(后台扣费)";
                case 3:
                    return "菜单消费";
                case 4:
                    return "充值机";
                case 5:
                    return "退款机";
                case 6:
                    return "计时消费";
                case 7:
                    return "计次消费";
                case 8:
                    return "订餐";
                case 9:
                    return "取餐";
                case 10:
                    return "退餐";
                // Any other code, including the 0 that stands in for an unset mode, gives an empty
                // label rather than an error.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a charge type code to its label: 0 none, 1 free, 2 fixed amount.
        /// </summary>
        private string GetPayType(int type)
        {
            switch (type)
            {
                case 0:
                    return "无";
                case 1:
                    return "自由";
                case 2:
                    return "定额";
                // Codes other than 0, 1 and 2 give an empty label; for example, a stored 5 shows
                // nothing.
                default:
                    return "";
            }
        }
    }
}
