/*
 * Represents one consumption record and builds it from ADO.NET query results. The properties carry
 * DataMember for DataContract serialization, and most also carry a TableColumn name. ToModel
 * copies each column found in a DataRow into a fresh instance, and ToList calls it once per row of
 * a DataTable. Members such as ID, IsEnabled and the audit fields are set here but declared in the
 * base AbsModel. No state is shared between calls, so rows can be converted in any order.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 消费记录信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("Record_Info")]
    public class Record_Info : AbsModel
    {
        /// <summary>
        /// The string given to each TableColumn is the same literal ToModel uses as the row key, so
        /// a renamed column has to change in both places or ToModel silently stops filling the
        /// property.
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        
        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID { get; set; }
        
        [DataMember]
        [TableColumn("MemberCardNo")]
        public string MemberCardNo { get; set; }
        
        [DataMember]
        [TableColumn("TerminalNo")]
        public string TerminalNo { get; set; }
        
        [DataMember]
        [TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }
        
        /// <summary>
        /// Amount is a plain decimal, unlike the nullable amounts below it, so a row without an
        /// Amount column or with a NULL there leaves it at 0 rather than null.
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal Amount { get; set; }
        
        [DataMember]
        [TableColumn("SubsidiesAmount")]
        public decimal? SubsidiesAmount { get; set; }
        
        [DataMember]
        [TableColumn("Times")]
        public int? Times { get; set; }
        
        [DataMember]
        [TableColumn("GiftAmount")]
        public decimal? GiftAmount { get; set; }
        
        [DataMember]
        [TableColumn("Balance")]
        public decimal? Balance { get; set; }
        
        [DataMember]
        [TableColumn("GiftBalance")]
        public decimal? GiftBalance { get; set; }
        
        [DataMember]
        [TableColumn("Subsidies")]
        public decimal? Subsidies { get; set; }
        
        [DataMember]
        [TableColumn("SurplusTimes")]
        public int? SurplusTimes { get; set; }
        
        /// <summary>
        /// ToModel fills ConsumeTime by parsing the column's text, not by casting the stored value.
        /// </summary>
        [DataMember]
        [TableColumn("ConsumeTime")]
        public DateTime? ConsumeTime { get; set; }

        [DataMember]
        [TableColumn("ConsumeModel")]
        public int? ConsumeModel { get; set; }

        [DataMember]
        [TableColumn("ChargingModel")]
        public int? ChargingModel { get; set; }
        
        [DataMember]
        [TableColumn("IncDec")]
        public int? IncDec { get; set; }
        
        [DataMember]
        [TableColumn("CardType")]
        public string CardType { get; set; }
        
        [DataMember]
        [TableColumn("SerialNo")]
        public int? SerialNo { get; set; }
        
        /// <summary>
        /// RequestTime is kept as a string and copied as text, so whatever format the column holds
        /// passes through unchanged, unlike ConsumeTime, which is parsed.
        /// </summary>
        [DataMember]
        [TableColumn("RequestTime")]
        public string RequestTime { get; set; }
        
        [DataMember]
        [TableColumn("CollectionType")]
        public int? CollectionType { get; set; }

        [DataMember]
        [TableColumn("IsGreyRecord")]
        public int? IsGreyRecord { get; set; }

        [DataMember]
        [TableColumn("PayType")]
        public string PayType { get; set; }

        [DataMember]
        [TableColumn("TimeNo")]
        public int? TimeNo { get; set; }
        
        [DataMember]
        [TableColumn("TimeName")]
        public string TimeName { get; set; }
        
        /// <summary>
        /// OSerialNo and ORequestTime follow the same split as SerialNo and RequestTime: the number
        /// is parsed with int.Parse and the time is copied as text.
        /// </summary>
        [DataMember]
        [TableColumn("OSerialNo")]
        public int? OSerialNo { get; set; }
        
        [DataMember]
        [TableColumn("ORequestTime")]
        public string ORequestTime { get; set; }
        
        [DataMember]
        [TableColumn("TerminalType")]
        public int? TerminalType { get; set; }
        
        /// <summary>
        /// The spelling ReocrdType appears in the property, its TableColumn and the ToModel key,
        /// and all three must keep matching.
        /// </summary>
        [DataMember]
        [TableColumn("ReocrdType")]
        public int? ReocrdType { get; set; }
        
        /// <summary>
        /// The three reserved fields are free text and are copied without any parsing.
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }
        
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }

        /// <summary>
        /// 业务名称
        /// </summary>
        [DataMember]
        public string BusinessName { get; set; }

        /// <summary>
        /// 机构名
        /// </summary>
        [DataMember]
        public string OrgName { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        [DataMember]
        public string MemberNo { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        [DataMember]
        public string MemberName { get; set; }
        /// <summary>
        /// 会员卡序列号
        /// </summary>
        [DataMember]
        public string MemberCardSN { get; set; }

        /// <summary>
        /// 会员状态
        /// </summary>
        [DataMember]
        public int MemberState { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember]
        public string IDNO{get;set;}

        /// <summary>
        /// 卡片类型
        /// </summary>
        [DataMember]
        public string CardsName { get; set; }
        
        /// <summary>
        ///  返回对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static Record_Info ToModel(System.Data.DataRow dr)
        {
            // A new instance is created before the null check, so a null row yields a model with
            // every property at its default (null, or 0 for Amount and MemberState) rather than a
            // null result.
            Record_Info model = new Record_Info();
            if (dr != null)
            {
                // The Columns.Contains guard lets rows from queries that select only some columns
                // be converted; a missing column leaves its property at the default. A database
                // NULL arrives as DBNull.Value, not null, so the null test passes and ToString
                // gives "", which means string properties receive "" for NULL.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    // ID is inherited from AbsModel and is stored as text whatever the column's
                    // type.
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
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
                // For numeric columns, the IsNullOrEmpty test is what skips a database NULL,
                // because DBNull's text is "", so nullable properties stay null. Otherwise
                // decimal.Parse reads the text under the current culture, and text that does not
                // parse throws FormatException, which aborts this row and any ToList call in
                // progress.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !String.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("SubsidiesAmount") && dr["SubsidiesAmount"] != null && !String.IsNullOrEmpty(dr["SubsidiesAmount"].ToString()))
                {
                    model.SubsidiesAmount = decimal.Parse(dr["SubsidiesAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("Times") && dr["Times"] != null && !String.IsNullOrEmpty(dr["Times"].ToString()))
                {
                    // int.Parse accepts only whole-number text: "5" gives 5, but "5.0" throws
                    // FormatException, and a value beyond the Int32 range throws
                    // OverflowException.
                    model.Times = int.Parse(dr["Times"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftAmount") && dr["GiftAmount"] != null && !String.IsNullOrEmpty(dr["GiftAmount"].ToString()))
                {
                    model.GiftAmount = decimal.Parse(dr["GiftAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && !String.IsNullOrEmpty(dr["Balance"].ToString()))
                {
                    model.Balance = decimal.Parse(dr["Balance"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && !String.IsNullOrEmpty(dr["GiftBalance"].ToString()))
                {
                    model.GiftBalance = decimal.Parse(dr["GiftBalance"].ToString());
                }
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !String.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    model.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }
                if (dr.Table.Columns.Contains("SurplusTimes") && dr["SurplusTimes"] != null && !String.IsNullOrEmpty(dr["SurplusTimes"].ToString()))
                {
                    model.SurplusTimes = int.Parse(dr["SurplusTimes"].ToString());
                }
                if (dr.Table.Columns.Contains("ConsumeTime") && dr["ConsumeTime"] != null && !String.IsNullOrEmpty(dr["ConsumeTime"].ToString()))
                {
                    // The value goes through ToString and then DateTime.Parse, both in the current
                    // culture. When the column holds a DateTime, the default text has no
                    // fractional seconds, so 12:30:45.678 comes back as 12:30:45.
                    model.ConsumeTime = DateTime.Parse(dr["ConsumeTime"].ToString());
                }
                if (dr.Table.Columns.Contains("ConsumeModel") && dr["ConsumeModel"] != null && !String.IsNullOrEmpty(dr["ConsumeModel"].ToString()))
                {
                    model.ConsumeModel = int.Parse(dr["ConsumeModel"].ToString());
                }
                if (dr.Table.Columns.Contains("ChargingModel") && dr["ChargingModel"] != null && !String.IsNullOrEmpty(dr["ChargingModel"].ToString()))
                {
                    model.ChargingModel = int.Parse(dr["ChargingModel"].ToString());
                }
                if (dr.Table.Columns.Contains("IncDec") && dr["IncDec"] != null && !String.IsNullOrEmpty(dr["IncDec"].ToString()))
                {
                    model.IncDec = int.Parse(dr["IncDec"].ToString());
                }
                // CardType is copied as text, whereas the neighbouring type and mode columns are
                // parsed as integers.
                if (dr.Table.Columns.Contains("CardType") && dr["CardType"] != null)
                {
                    model.CardType = dr["CardType"].ToString();
                }
                if (dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && !String.IsNullOrEmpty(dr["SerialNo"].ToString()))
                {
                    model.SerialNo = int.Parse(dr["SerialNo"].ToString());
                }
                if (dr.Table.Columns.Contains("RequestTime") && dr["RequestTime"] != null)
                {
                    model.RequestTime = dr["RequestTime"].ToString();
                }
                // CollectionType and IsGreyRecord go through the same int.Parse path, so a NULL
                // leaves them null rather than 0.
                if (dr.Table.Columns.Contains("CollectionType") && dr["CollectionType"] != null && !String.IsNullOrEmpty(dr["CollectionType"].ToString()))
                {
                    model.CollectionType = int.Parse(dr["CollectionType"].ToString());
                }
                if (dr.Table.Columns.Contains("IsGreyRecord") && dr["IsGreyRecord"] != null && !String.IsNullOrEmpty(dr["IsGreyRecord"].ToString()))
                {
                    model.IsGreyRecord = int.Parse(dr["IsGreyRecord"].ToString());
                }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null)
                {
                    model.PayType = dr["PayType"].ToString();
                }
                if (dr.Table.Columns.Contains("TimeNo") && dr["TimeNo"] != null && !String.IsNullOrEmpty(dr["TimeNo"].ToString()))
                {
                    model.TimeNo = int.Parse(dr["TimeNo"].ToString());
                }
                if (dr.Table.Columns.Contains("TimeName") && dr["TimeName"] != null)
                {
                    model.TimeName = dr["TimeName"].ToString();
                }
                if (dr.Table.Columns.Contains("OSerialNo") && dr["OSerialNo"] != null && !String.IsNullOrEmpty(dr["OSerialNo"].ToString()))
                {
                    model.OSerialNo = int.Parse(dr["OSerialNo"].ToString());
                }
                if (dr.Table.Columns.Contains("ORequestTime") && dr["ORequestTime"] != null)
                {
                    model.ORequestTime = dr["ORequestTime"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalType") && dr["TerminalType"] != null && !String.IsNullOrEmpty(dr["TerminalType"].ToString()))
                {
                    model.TerminalType = int.Parse(dr["TerminalType"].ToString());
                }
                if (dr.Table.Columns.Contains("ReocrdType") && dr["ReocrdType"] != null && !String.IsNullOrEmpty(dr["ReocrdType"].ToString()))
                {
                    model.ReocrdType = int.Parse(dr["ReocrdType"].ToString());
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
                // The remaining steps fill members inherited from AbsModel. IsEnabled is parsed as
                // a decimal, so text such as "1" gives 1m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !String.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !String.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    // CreateDate and ModifyDate take the same text round trip as ConsumeTime and
                    // lose fractional seconds in the same way.
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !String.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
                  // MemberState is a non-nullable int, so a NULL or a missing column leaves 0,
                  // which cannot be told apart from a stored 0. Of the properties without
                  // TableColumn, ToModel reads only this one, so BusinessName, OrgName, MemberNo,
                  // MemberName, MemberCardSN, IDNO and CardsName stay null after conversion.
                  if (dr.Table.Columns.Contains("MemberState") && dr["MemberState"] != null && !String.IsNullOrEmpty(dr["MemberState"].ToString()))
                {
                    model.MemberState = int.Parse(dr["MemberState"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// 返回列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Record_Info> ToList(System.Data.DataTable dt)
        {
            // A null table or a table with no rows gives null, not an empty list, so callers must
            // check for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Record_Info> list = new List<Record_Info>();
            // Rows are converted in table order, so list index i matches row i. If any row fails
            // to parse, the exception propagates and no partial list is returned.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(ToModel(dt.Rows[i]));
            }
            return list;
        }
    }
}
