/*
 * Converts rows of the WaterControlFailRecord_Info table into serializable model objects, either
 * one DataRow at a time or a whole DataTable at once. ToModel creates a fresh object and copies in
 * each column that the row's table actually contains. It turns the text form of numbers and dates
 * into typed values with the culture-sensitive Parse methods. ToList calls ToModel for every row
 * in order. ID, IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks are not declared
 * in this class, but ToModel fills them through AbsModel.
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
    /// Each TableColumn name is the same hard-coded string that ToModel looks up in the DataRow. If
    /// a column is renamed in one place but not the other, ToModel silently skips it and leaves the
    /// property at its default.
    /// </summary>
    [DataContract(Name = "WaterControlFailRecord_Info")]
    [Serializable]
	[TableName("WaterControlFailRecord_Info")]
	public class WaterControlFailRecord_Info : AbsModel
	{
        #region Model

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
        /// Read as text, like every string column here. A database null arrives as an empty string,
        /// not null, because DBNull.Value passes the != null test and its ToString() is empty.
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
        [TableColumn("TerminalNo")]
        public string TerminalNo
        {
            set;
            get;
        }
        /// <summary>
        /// 终端编码
        /// </summary>
        [DataMember]
        [TableColumn("TerminalCode")]
        public string TerminalCode
        {
            set;
            get;
        }
        /// <summary>
        /// 消费金额
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal Amount
        {
            // Amount is non-nullable, unlike the other amounts. When the column is missing or
            // empty, ToModel leaves it at 0, so a zero here cannot be told apart from an absent
            // value.
            set;
            get;
        }
        /// <summary>
        /// 已补贴的补贴金额
        /// </summary>
        [DataMember]
        [TableColumn("SubsidiesAmount")]
        public decimal? SubsidiesAmount
        {
            set;
            get;
        }
        /// <summary>
        /// 已补贴的赠送金额
        /// </summary>
        [DataMember]
        [TableColumn("GiftAmount")]
        public decimal? GiftAmount
        {
            set;
            get;
        }
        /// <summary>
        /// 会员总使用次数（包括补贴消费的次数）
        /// </summary>
        [DataMember]
        [TableColumn("Times")]
        public int? Times
        {
            // Filled with int.Parse, so the column text must be a plain integer. A value such as
            // "3.00" from a decimal column, or one outside the Int32 range, throws instead of
            // being skipped.
            set;
            get;
        }
        /// <summary>
        /// 账户余额（包括补贴和赠送金额）
        /// </summary>
        [DataMember]
        [TableColumn("Balance")]
        public decimal? Balance
        {
            set;
            get;
        }
        /// <summary>
        /// 补贴余额
        /// </summary>
        [DataMember]
        [TableColumn("Subsidies")]
        public decimal? Subsidies
        {
            set;
            get;
        }
        /// <summary>
        /// 赠送金额余额
        /// </summary>
        [DataMember]
        [TableColumn("GiftBalance")]
        public decimal? GiftBalance
        {
            set;
            get;
        }
        /// <summary>
        /// 会员卡剩余使用次数（指会员卡上限定到期,剩余可以消费的次数）
        /// </summary>
        [DataMember]
        [TableColumn("SurplusTimes")]
        public int? SurplusTimes
        {
            set;
            get;
        }
        /// <summary>
        /// 消费时间戳
        /// </summary>
        [DataMember]
        [TableColumn("ConsumeTime")]
        public DateTime? ConsumeTime
        {
            set;
            get;
        }
        /// <summary>
        /// 终端工作模式
        /// </summary>
        [DataMember]
        [TableColumn("WorkingMode")]
        public int? WorkingMode
        {
            set;
            get;
        }
        /// <summary>
        /// 累计用量
        /// </summary>
        [DataMember]
        [TableColumn("Usage")]
        public long? Usage
        {
            // The only field read with long.Parse, so counts above Int32.MaxValue fit here without
            // overflow.
            set;
            get;
        }
        /// <summary>
        /// 卡流水号
        /// </summary>
        [DataMember]
        [TableColumn("SerialNo")]
        public int? SerialNo
        {
            set;
            get;
        }
        /// <summary>
        /// 采集方式
        /// </summary>
        [DataMember]
        [TableColumn("CollectionType")]
        public int? CollectionType
        {
            set;
            get;
        }
        /// <summary>
        /// 灰记录标记
        /// </summary>
        [DataMember]
        [TableColumn("IsGreyRecord")]
        public int? IsGreyRecord
        {
            // An int? flag rather than a bool. ToModel stores whatever integer the column holds
            // and does not limit it to 0 or 1.
            set;
            get;
        }
        /// <summary>
        /// 交易方式 1:补贴消费 2:普通扣款
        /// </summary>
        [DataMember]
        [TableColumn("PayType")]
        public string PayType
        {
            // Kept as text and never parsed, so the values 1 and 2 arrive as "1" and "2", and a
            // database null arrives as "". WaterControlOrder_Info declares its PayType as int?
            // instead.
            set;
            get;
        }
        /// <summary>
        /// 透支记录标记
        /// </summary>
        [DataMember]
        [TableColumn("IsOverdrawRecord")]
        public int? IsOverdrawRecord
        {
            set;
            get;
        }
        /// <summary>
        /// 透支记录卡流水号
        /// </summary>
        [DataMember]
        [TableColumn("OverdrawSerialNo")]
        public int? OverdrawSerialNo
        {
            set;
            get;
        }
        /// <summary>
        /// 保留字一
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri
        {
            set;
            get;
        }
        /// <summary>
        /// 保留字二
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec
        {
            set;
            get;
        }
        /// <summary>
        /// 保留字三
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri
        {
            set;
            get;
        }
        #endregion Model

        /// <summary>
        /// Never returns null: a null row yields a model with every property at its default. Each
        /// field is guarded by Columns.Contains, so a column absent from the result set is skipped
        /// instead of making the indexer throw. The != null test does not catch database nulls,
        /// because they come back as DBNull.Value.
        /// </summary>
        public static WaterControlFailRecord_Info ToModel(DataRow dr)
        {
            WaterControlFailRecord_Info model = new WaterControlFailRecord_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    model.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
                // Numeric columns also need non-empty text, and that is how a database null is
                // skipped: DBNull's ToString() is empty, so the property keeps its default. Text
                // that is present but not a number in the current culture makes decimal.Parse
                // throw, which aborts the whole row.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("SubsidiesAmount") && dr["SubsidiesAmount"] != null && !string.IsNullOrEmpty(dr["SubsidiesAmount"].ToString()))
                {
                    model.SubsidiesAmount = decimal.Parse(dr["SubsidiesAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftAmount") && dr["GiftAmount"] != null && !string.IsNullOrEmpty(dr["GiftAmount"].ToString()))
                {
                    model.GiftAmount = decimal.Parse(dr["GiftAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("Times") && dr["Times"] != null && !string.IsNullOrEmpty(dr["Times"].ToString()))
                {
                    model.Times = int.Parse(dr["Times"].ToString());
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
                // The date is parsed back from the value's ToString(). A DateTime column goes
                // through the current culture's default format, which carries no fractional
                // seconds, so milliseconds are lost. The same holds for CreateDate and ModifyDate
                // below.
                if (dr.Table.Columns.Contains("ConsumeTime") && dr["ConsumeTime"] != null && !string.IsNullOrEmpty(dr["ConsumeTime"].ToString()))
                {
                    model.ConsumeTime = DateTime.Parse(dr["ConsumeTime"].ToString());
                }
                if (dr.Table.Columns.Contains("WorkingMode") && dr["WorkingMode"] != null && !string.IsNullOrEmpty(dr["WorkingMode"].ToString()))
                {
                    model.WorkingMode = int.Parse(dr["WorkingMode"].ToString());
                }
                if (dr.Table.Columns.Contains("Usage") && dr["Usage"] != null && !string.IsNullOrEmpty(dr["Usage"].ToString()))
                {
                    model.Usage = long.Parse(dr["Usage"].ToString());
                }
                if (dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && !string.IsNullOrEmpty(dr["SerialNo"].ToString()))
                {
                    model.SerialNo = int.Parse(dr["SerialNo"].ToString());
                }
                if (dr.Table.Columns.Contains("CollectionType") && dr["CollectionType"] != null && !string.IsNullOrEmpty(dr["CollectionType"].ToString()))
                {
                    model.CollectionType = int.Parse(dr["CollectionType"].ToString());
                }
                if (dr.Table.Columns.Contains("IsGreyRecord") && dr["IsGreyRecord"] != null && !string.IsNullOrEmpty(dr["IsGreyRecord"].ToString()))
                {
                    model.IsGreyRecord = int.Parse(dr["IsGreyRecord"].ToString());
                }
                // PayType gets only the null check, with no empty-text test and no parsing, so an
                // empty or null column yields "" rather than leaving the property null.
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null)
                {
                    model.PayType = dr["PayType"].ToString();
                }
                if (dr.Table.Columns.Contains("IsOverdrawRecord") && dr["IsOverdrawRecord"] != null && !string.IsNullOrEmpty(dr["IsOverdrawRecord"].ToString()))
                {
                    model.IsOverdrawRecord = int.Parse(dr["IsOverdrawRecord"].ToString());
                }
                if (dr.Table.Columns.Contains("OverdrawSerialNo") && dr["OverdrawSerialNo"] != null && !string.IsNullOrEmpty(dr["OverdrawSerialNo"].ToString()))
                {
                    model.OverdrawSerialNo = int.Parse(dr["OverdrawSerialNo"].ToString());
                }
                // The three reserved text columns are copied as they are. A database null becomes
                // "" for the same reason as the other strings.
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
                // From here on, the columns go into members declared outside this class. IsEnabled
                // goes through decimal.Parse, so the column must hold numeric text such as 0 or 1.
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
            // The model is returned even when no column matched, so callers cannot use null to
            // detect an empty mapping.
            return model;
        }
        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows, so callers must
        /// test for null before iterating. Otherwise the list holds one model per row, in row
        /// order. A parse failure in any row throws out of the whole call, and no partial list is
        /// returned.
        /// </summary>
        public static IList<WaterControlFailRecord_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<WaterControlFailRecord_Info> modelList = new List<WaterControlFailRecord_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
