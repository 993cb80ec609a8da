/*
 * Describes a recharge-gift scheme for a card type, with a time window, an amount range, a gift
 * given by ratio or by fixed amount, and a trading wallet and gift wallet named by code. ToModel
 * fills it from a DataRow column by column, and ToList repeats that for each row of a DataTable.
 * Three read-only text properties (GiftTypeText, TradingWalletText, GiftWalletText) are computed
 * on each get from the numeric codes, so changing a code changes its text at once. CardsNo and
 * CardsName have no table column of their own and are not read by ToModel.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIVIK.Attribute;
using System.Data.SqlClient;

namespace JALVIVIK.Models
{
    /// <summary>
    /// RechargeGift_Info
    /// </summary>
    [Serializable]
    [DataContract]
    [TableNameAttribute("RechargeGift_Info")]
    public class RechargeGift_Info : AbsModel
    {
        /// <summary>
        /// Every nullable property starts as null, which the text properties render as the
        /// fixed-value label for GiftType and an empty string for both wallets.
        /// </summary>
        public RechargeGift_Info()
        { }


        #region Model
        /// <summary>
        /// Read from the MerchantID column as text; a DBNull cell yields an empty string and an
        /// absent column leaves null.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { set; get; }
        /// <summary>
        /// 赠送编码
        /// </summary>
        [DataMember]
        [TableColumnAttribute("RechargeGiftNo")]
        public string RechargeGiftNo { set; get; }
        /// <summary>
        /// 赠送方案名称
        /// </summary>
        [DataMember]
        [TableColumnAttribute("RechargeGiftName")]
        public string RechargeGiftName { set; get; }
        /// <summary>
        /// 会员类型ID
        /// </summary>
        [DataMember]
        [TableColumnAttribute("CardTypeID")]
        [ForeignKeyAttribute("CardType_Info","CardsNo,CardsName", "ID", "left join", "rc")]
        public string CardTypeID { set; get; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        [DataMember]
        public string CardsNo { set; get; }
        /// <summary>
        /// 会员类型名称
        /// </summary>
        [DataMember]
        public string CardsName { set; get; }
        /// <summary>
        /// 赠送类型：比例、定值
        /// </summary>
        [DataMember]
        [TableColumnAttribute("GiftType")]
        public int? GiftType { set; get; }

        /// <summary>
        /// 赠送类型：比例、定值
        /// </summary>
        [DataMember]
        public string GiftTypeText {

            get {

                // GiftType 0 gives "按比例", and every other value gives "按定值". That includes null,
                // because a null int? compared with 0 is false; for example GiftType 1, 7 or null
                // all read as the fixed-value label.
                return GiftType == 0 ? "按比例" : "按定值";
            }

            // DataContractSerializer requires a setter on a DataMember property, so this empty
            // private setter accepts an incoming value during deserialization and discards it; the
            // getter always recomputes the text from GiftType.
            private set { }

        }

        /// <summary>
        /// 交易钱包：0现金，1补贴，2赠送
        /// </summary>
        [DataMember]
        [TableColumnAttribute("TradingWallet")]
        public int? TradingWallet { set; get; }


        /// <summary>
        /// 交易钱包：0现金，1补贴，2赠送
        /// </summary>
        [DataMember]
        public string TradingWalletText
        {
            get
            {
                // Maps 0, 1 and 2 to their labels through nested conditionals; null or any other
                // code such as 3 falls through to an empty string.
                return TradingWallet == 0 ? "现金" : TradingWallet == 1 ? "补贴" : TradingWallet == 2 ? "赠送" : "";
            }

            // This setter discards values as well, so a deserialized TradingWalletText never
            // overrides TradingWallet.
            private set { }

        }

        /// <summary>
        /// 赠送钱包：0现金，1补贴，2赠送
        /// </summary>
        [DataMember]
        [TableColumnAttribute("GiftWallet")]
        public int? GiftWallet { set; get; }

        /// <summary>
        /// 赠送钱包：0现金，1补贴，2赠送
        /// </summary>
        [DataMember]
        public string GiftWalletText
        {
            get
            {
                // Uses the same 0/1/2 mapping as TradingWalletText but reads GiftWallet; a null
                // GiftWallet gives an empty string.
                return GiftWallet == 0 ? "现金" : GiftWallet == 1 ? "补贴" : GiftWallet == 2 ? "赠送" : "";
            }

            // Discards deserialized text so the value always follows GiftWallet.
            private set { }

        }



        /// <summary>
        /// 方案开始时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("StartTime")]
        public DateTime? StartTime { set; get; }
        /// <summary>
        /// 方案结束时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("EndTime")]
        public DateTime? EndTime { set; get; }
        /// <summary>
        /// 区间起始金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("StartAmount")]
        public decimal? StartAmount { set; get; }
        /// <summary>
        /// 区间结束金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("EndAmount")]
        public decimal? EndAmount { set; get; }
        /// <summary>
        /// 赠送比例
        /// </summary>
        [DataMember]
        [TableColumnAttribute("GiftRatio")]
        public int? GiftRatio { set; get; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        [DataMember]
        [TableColumnAttribute("GiftAmount")]
        public decimal? GiftAmount { set; get; }
        /// <summary>
        /// 预留字段1
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ReservedFieldsFri")]
        public string ReservedFieldsFri { set; get; }
        /// <summary>
        /// 预留字段2
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ReservedFieldsSec")]
        public string ReservedFieldsSec { set; get; }
        /// <summary>
        /// 预留字段3
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ReservedFieldsThri")]
        public string ReservedFieldsThri { set; get; }
        #endregion Model

        #region Help


        /// <summary>
        /// 将DataRow中的值赋予Model中对应的属性
        /// </summary>
        /// <param name="dr">数据行</param>
        public static RechargeGift_Info ToModel(DataRow dr)
        {
            // A null row still returns an instance with all nullable fields null.
            RechargeGift_Info model = new RechargeGift_Info();
            if (dr != null)
            {
                // Columns.Contains is checked before each indexer read, since a DataRow throws
                // ArgumentException for a column its table lacks.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("RechargeGiftNo") && dr["RechargeGiftNo"] != null)
                {
                    model.RechargeGiftNo = dr["RechargeGiftNo"].ToString();
                }
                if (dr.Table.Columns.Contains("RechargeGiftName") && dr["RechargeGiftName"] != null)
                {
                    model.RechargeGiftName = dr["RechargeGiftName"].ToString();
                }
                // Only the key CardTypeID is read; CardsNo and CardsName, though listed in its
                // ForeignKeyAttribute, are not mapped here and stay null after ToModel.
                if (dr.Table.Columns.Contains("CardTypeID") && dr["CardTypeID"] != null)
                {
                    model.CardTypeID = dr["CardTypeID"].ToString();
                }
                // GiftType, TradingWallet and GiftWallet go through int.Parse, so each cell must
                // hold a whole number's text; a DBNull cell is skipped and leaves the code null.
                if (dr.Table.Columns.Contains("GiftType") && dr["GiftType"] != null && dr["GiftType"].ToString() != "")
                {
                    model.GiftType = int.Parse(dr["GiftType"].ToString());
                }
                if (dr.Table.Columns.Contains("TradingWallet") && dr["TradingWallet"] != null && dr["TradingWallet"].ToString() != "")
                {
                    model.TradingWallet = int.Parse(dr["TradingWallet"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftWallet") && dr["GiftWallet"] != null && dr["GiftWallet"].ToString() != "")
                {
                    model.GiftWallet = int.Parse(dr["GiftWallet"].ToString());
                }
                // StartTime and EndTime are parsed independently; nothing here requires StartTime
                // to come before EndTime.
                if (dr.Table.Columns.Contains("StartTime") && dr["StartTime"] != null && dr["StartTime"].ToString() != "")
                {
                    model.StartTime = DateTime.Parse(dr["StartTime"].ToString());
                }
                if (dr.Table.Columns.Contains("EndTime") && dr["EndTime"] != null && dr["EndTime"].ToString() != "")
                {
                    model.EndTime = DateTime.Parse(dr["EndTime"].ToString());
                }
                // StartAmount and EndAmount use decimal.Parse: a cell of 100.50 becomes "100.50"
                // and parses back to 100.50m. No check keeps StartAmount at or below EndAmount.
                if (dr.Table.Columns.Contains("StartAmount") && dr["StartAmount"] != null && dr["StartAmount"].ToString() != "")
                {
                    model.StartAmount = decimal.Parse(dr["StartAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("EndAmount") && dr["EndAmount"] != null && dr["EndAmount"].ToString() != "")
                {
                    model.EndAmount = decimal.Parse(dr["EndAmount"].ToString());
                }
                // GiftRatio uses int.Parse, so a ratio stored with a fraction such as "10.5"
                // throws FormatException, whereas GiftAmount uses decimal.Parse and accepts
                // fractions.
                if (dr.Table.Columns.Contains("GiftRatio") && dr["GiftRatio"] != null && dr["GiftRatio"].ToString() != "")
                {
                    model.GiftRatio = int.Parse(dr["GiftRatio"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftAmount") && dr["GiftAmount"] != null && dr["GiftAmount"].ToString() != "")
                {
                    model.GiftAmount = decimal.Parse(dr["GiftAmount"].ToString());
                }
                // The three reserved fields are copied verbatim as strings, with DBNull becoming
                // an empty string.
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
                // The audit fields inherited from AbsModel are read last, so a parse failure in
                // any earlier column throws before they are reached.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "")
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "")
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "")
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
        /// 将DataTable转换成List集合
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <returns></returns>
        public static IList<RechargeGift_Info> ToList(DataTable dt)
        {
            // Null or empty tables return null instead of an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                var modelList = new List<RechargeGift_Info>();
                // Each row is converted in table order; the first row that fails to parse ends the
                // whole call with its exception.
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }

        #endregion
    }
}
