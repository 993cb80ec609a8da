/*
 * Represents one flagged transaction record from a terminal. It holds the member and card, the
 * terminal, amounts and balances counted in fen, use counts, time, working mode, serial numbers,
 * payment codes, grey and overdraw flags, and three free string fields. ToModel fills a new
 * instance from a DataRow column by column. Each property is set only if the row's table has that
 * column, with numeric and date text parsed and strings copied. ToList applies ToModel to every
 * row of a DataTable, keeping row order. The keys ToModel reads match the TableColumn attribute
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;

using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 中控流水异常记录
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("WaterControlAnomalyRecord_Info")]
    public class WaterControlAnomalyRecord_Info : AbsModel
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        [DataMember]
		[TableColumn("MemberID")]
        public string MemberID
        {
            get;
            set;
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        [DataMember]
		[TableColumn("MemberCardNo")]
        public string MemberCardNo
        {
            get;
            set;
        }
        /// <summary>
        /// 终端编号
        /// </summary>
        [DataMember]
		[TableColumn("TerminalNo")]
        public string TerminalNo
        {
            get;
            set;
        }
        /// <summary>
        /// 终端设备代码
        /// </summary>
        [DataMember]
		[TableColumn("TerminalCode")]
        public string TerminalCode
        {
            get;
            set;
        }
        /// <summary>
        /// 本次交易金额 单位为分
        /// </summary>
        [DataMember]
		[TableColumn("Amount")]
        public decimal Amount
        {
            // Unlike the other amounts this is a non-nullable decimal, so a missing or empty
            // column leaves 0, which cannot be told apart from a real zero. Values are in fen:
            // 1250 means 12.50 yuan.
            get;
            set;
        }
        /// <summary>
        /// 补贴交易额 单位为分
        /// </summary>
        [DataMember]
		[TableColumn("SubsidiesAmount")]
        public decimal? SubsidiesAmount
        {
            // Nullable: null means ToModel found no value, whereas 0 is a stored zero subsidy
            // amount.
            get;
            set;
        }
        /// <summary>
        /// 赠送金额 单位为分
        /// </summary>
        [DataMember]
		[TableColumn("GiftAmount")]
        public decimal? GiftAmount
        {
            get;
            set;
        }
        /// <summary>
        /// 取水次数
        /// </summary>
        [DataMember]
		[TableColumn("Times")]
        public int? Times
        {
            // Parsed with int.Parse; a missing or empty column leaves null.
            get;
            set;
        }
        /// <summary>
        /// 会员账本余额 单位为分
        /// </summary>
        [DataMember]
		[TableColumn("Balance")]
        public decimal? Balance
        {
            // Also in fen; decimal.Parse of "350" gives 350m, that is 3.50 yuan of balance.
            get;
            set;
        }
        /// <summary>
        /// 补贴余额 单位为分
        /// </summary>
        [DataMember]
		[TableColumn("Subsidies")]
        public decimal? Subsidies
        {
            get;
            set;
        }
        /// <summary>
        /// 赠送余额 单位为分
        /// </summary>
        [DataMember]
		[TableColumn("GiftBalance")]
        public decimal? GiftBalance
        {
            // The gift balance is kept apart from Balance and Subsidies; nothing in this class
            // adds the three together.
            get;
            set;
        }
        /// <summary>
        /// 剩余次数
        /// </summary>
        [DataMember]
		[TableColumn("SurplusTimes")]
        public int? SurplusTimes
        {
            get;
            set;
        }
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember]
		[TableColumn("ConsumeTime")]
        public DateTime? ConsumeTime
        {
            get;
            set;
        }
        /// <summary>
        /// 工作方式 定时/定量/手动/余额<br/>0定量<br/>1定时<br/>2手动<br/>3余额
        /// </summary>
        [DataMember]
		[TableColumn("WorkingMode")]
        public int? WorkingMode
        {
            // ToModel stores whatever integer the row holds and does not check it against the four
            // listed modes.
            get;
            set;
        }
        /// <summary>
        /// 用量 工作类型为定量时的设定量
        /// </summary>
        [DataMember]
		[TableColumn("Usage")]
        public long? Usage
        {
            // Typed long, so ToModel uses long.Parse and a quantity above int.MaxValue, such as
            // 3000000000, still fits.
            get;
            set;
        }
        /// <summary>
        /// 流水号
        /// </summary>
        [DataMember]
		[TableColumn("SerialNo")]
        public int? SerialNo
        {
            // Nullable int; a serial number above int.MaxValue in the row makes ToModel throw
            // OverflowException.
            get;
            set;
        }
        /// <summary>
        /// 收款方式 01现金 02微信 03支付宝 04银行卡 06优惠券<br/> 注：此处为int形数
        /// </summary>
        [DataMember]
		[TableColumn("CollectionType")]
        public int? CollectionType
        {
            // Held as an int, so the two-digit codes lose their leading zero: int.Parse("02")
            // yields 2 and int.Parse("06") yields 6.
            get;
            set;
        }
        /// <summary>
        /// 是否是灰色流水记录，1是 0否
        /// </summary>
        [DataMember]
		[TableColumn("IsGreyRecord")]
        public int? IsGreyRecord
        {
            // An integer flag rather than a bool; ToModel accepts any integer, so callers
            // comparing to 1 treat every other value as not grey.
            get;
            set;
        }
        /// <summary>
        /// 扣款支付类型
        /// </summary>
        [DataMember]
		[TableColumn("PayType")]
        public string PayType
        {
            get;
            set;
        }
        /// <summary>
        /// 透支退款标志 1是 0否
        /// </summary>
        [DataMember]
		[TableColumn("IsOverdrawRecord")]
        public int? IsOverdrawRecord
        {
            get;
            set;
        }
        /// <summary>
        /// 透支记录的流水号 
        /// </summary>
        [DataMember]
		[TableColumn("OverdrawSerialNo")]
        public int? OverdrawSerialNo
        {
            // Nullable; stays null when the row has no overdraw serial number.
            get;
            set;
        }
        /// <summary>
        /// 拼接值1 
        /// </summary>
        [DataMember]
		[TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri
        {
            // The three reserved strings are copied as text; a DBNull column becomes "" rather
            // than null.
            get;
            set;
        }
        /// <summary>
        /// 拼接值2
        /// </summary>
        [DataMember]
		[TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec
        {
            get;
            set;
        }
        /// <summary>
        /// 拼接值3
        /// </summary>
        [DataMember]
		[TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri
        {
            get;
            set;
        }

        /// <summary>
        /// Always returns a new instance, even for a null dr, which then carries only defaults
        /// (Amount 0, all nullable fields null). Absent columns are skipped, so a partial SELECT
        /// maps without error.
        /// </summary>
        public static WaterControlAnomalyRecord_Info ToModel( System.Data.DataRow dr)
        {
            WaterControlAnomalyRecord_Info model = new WaterControlAnomalyRecord_Info();
            if ( dr != null)
            {
				// The DataRow indexer yields DBNull.Value, not null, for database nulls, and its
				// ToString() is "". So string properties get "" while the != "" guard on parsed
				// columns leaves them unset.
				if( dr.Table.Columns.Contains("ID") && dr["ID"] != null) 
                {
                    model.ID = dr["ID"].ToString();
                }
				if( dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null) 
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
				if( dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null) 
                {
                    model.MemberCardNo = dr["MemberCardNo"].ToString();
                }
				if( dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null) 
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }
				if( dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null) 
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
				// The decimal goes to text and back under the current culture, so the two
				// conversions agree; a column holding non-numeric text throws FormatException and
				// aborts the mapping.
				if( dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && dr["Amount"].ToString() != "") 
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
				if( dr.Table.Columns.Contains("SubsidiesAmount") && dr["SubsidiesAmount"] != null && dr["SubsidiesAmount"].ToString() != "") 
                {
                    model.SubsidiesAmount = decimal.Parse(dr["SubsidiesAmount"].ToString());
                }
				if( dr.Table.Columns.Contains("GiftAmount") && dr["GiftAmount"] != null && dr["GiftAmount"].ToString() != "") 
                {
                    model.GiftAmount = decimal.Parse(dr["GiftAmount"].ToString());
                }
				if( dr.Table.Columns.Contains("Times") && dr["Times"] != null && dr["Times"].ToString() != "") 
                {
                    model.Times = int.Parse(dr["Times"].ToString());
                }
				if( dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && dr["Balance"].ToString() != "") 
                {
                    model.Balance = decimal.Parse(dr["Balance"].ToString());
                }
				if( dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && dr["Subsidies"].ToString() != "") 
                {
                    model.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }
				if( dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && dr["GiftBalance"].ToString() != "") 
                {
                    model.GiftBalance = decimal.Parse(dr["GiftBalance"].ToString());
                }
				if( dr.Table.Columns.Contains("SurplusTimes") && dr["SurplusTimes"] != null && dr["SurplusTimes"].ToString() != "") 
                {
                    model.SurplusTimes = int.Parse(dr["SurplusTimes"].ToString());
                }
				// The trade time round-trips through its current-culture string, and the default
				// format drops milliseconds.
				if( dr.Table.Columns.Contains("ConsumeTime") && dr["ConsumeTime"] != null && dr["ConsumeTime"].ToString() != "") 
                {
                    model.ConsumeTime = DateTime.Parse(dr["ConsumeTime"].ToString());
                }
				if( dr.Table.Columns.Contains("WorkingMode") && dr["WorkingMode"] != null && dr["WorkingMode"].ToString() != "") 
                {
                    model.WorkingMode = int.Parse(dr["WorkingMode"].ToString());
                }
				if( dr.Table.Columns.Contains("Usage") && dr["Usage"] != null && dr["Usage"].ToString() != "") 
                {
                    // long.Parse matches the long property; int.Parse here would overflow on large
                    // quantities.
                    model.Usage = long.Parse(dr["Usage"].ToString());
                }
				if( dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && dr["SerialNo"].ToString() != "") 
                {
                    model.SerialNo = int.Parse(dr["SerialNo"].ToString());
                }
				if( dr.Table.Columns.Contains("CollectionType") && dr["CollectionType"] != null && dr["CollectionType"].ToString() != "") 
                {
                    // A stored 2 arrives as "2" and parses to 2; the row value "02", if stored as
                    // text, also parses to 2.
                    model.CollectionType = int.Parse(dr["CollectionType"].ToString());
                }
				if( dr.Table.Columns.Contains("IsGreyRecord") && dr["IsGreyRecord"] != null && dr["IsGreyRecord"].ToString() != "") 
                {
                    model.IsGreyRecord = int.Parse(dr["IsGreyRecord"].ToString());
                }
				// PayType is copied as text with no parsing, so any value, including "", is kept
				// as is.
				if( dr.Table.Columns.Contains("PayType") && dr["PayType"] != null) 
                {
                    model.PayType = dr["PayType"].ToString();
                }
				if( dr.Table.Columns.Contains("IsOverdrawRecord") && dr["IsOverdrawRecord"] != null && dr["IsOverdrawRecord"].ToString() != "") 
                {
                    model.IsOverdrawRecord = int.Parse(dr["IsOverdrawRecord"].ToString());
                }
				if( dr.Table.Columns.Contains("OverdrawSerialNo") && dr["OverdrawSerialNo"] != null && dr["OverdrawSerialNo"].ToString() != "") 
                {
                    model.OverdrawSerialNo = int.Parse(dr["OverdrawSerialNo"].ToString());
                }
				if( dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null) 
                {
                    model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
				if( dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null) 
                {
                    model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
				if( dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null) 
                {
                    model.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }
				// IsEnabled from the base class is assigned via decimal.Parse, so "1" becomes 1m.
				if( dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "") 
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
				if( dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) 
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
				if( dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "") 
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
				if( dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) 
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
				if( dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "") 
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
				if( dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) 
                {
                    // Remarks is the last column read; OperatorName and any other column not named
                    // in this method are left at their defaults.
                    model.Remarks = dr["Remarks"].ToString();
                }
            }
             // The model is returned even when no column matched.
             return model;
        }

        /// <summary>
        /// Returns null, not an empty list, for a null table or a table with zero rows; callers
        /// must null-check before use.
        /// </summary>
        public static IList<WaterControlAnomalyRecord_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) return null;
            List<WaterControlAnomalyRecord_Info> modelList = new List<WaterControlAnomalyRecord_Info>();
            // One model per row, preserving order; an exception from any row's parsing ends the
            // call without a list.
            foreach ( DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
             return modelList;
        }   
    }
}
