/*
 * Holds one row of the AbnormalConsum_Info table as a serializable entity and builds such entities
 * from ADO.NET rows. The class and property attributes pair each property with a table and column
 * name, and DataMember marks what a DataContract serializer carries. ToModel reads a single
 * DataRow column by column, and ToList runs ToModel over every row of a DataTable in order. The
 * ID, IsEnabled, audit and Remarks members come from AbsModel and are filled by the same ToModel
 * pass.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// AbnormalConsum_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableNameAttribute("AbnormalConsum_Info")]
    public class AbnormalConsum_Info : AbsModel
    {
        /// <summary>
        /// Each property below pairs DataMember with a TableColumnAttribute whose text equals the
        /// property name. ToModel does not read these attributes; it repeats the same column
        /// strings, so renaming a column means changing both places or the property silently stays
        /// unfilled.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { get; set; }

        [DataMember]
        [TableColumnAttribute("MemberID")]
        public string MemberID { get; set; }

        [DataMember]
        [TableColumnAttribute("MemberCardNo")]
        public string MemberCardNo { get; set; }

        [DataMember]
        [TableColumnAttribute("TerminalNo")]
        public string TerminalNo { get; set; }

        [DataMember]
        [TableColumnAttribute("TerminalCode")]
        public string TerminalCode { get; set; }

        /// <summary>
        /// Amount is the only non-nullable number here. When the column is absent or holds a
        /// database null, ToModel leaves it at 0 rather than null, so a stored 0 and a missing
        /// value look the same.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Amount")]
        public decimal Amount { get; set; }

        [DataMember]
        [TableColumnAttribute("SubsidiesAmount")]
        public decimal? SubsidiesAmount { get; set; }

        [DataMember]
        [TableColumnAttribute("Times")]
        public int? Times { get; set; }

        [DataMember]
        [TableColumnAttribute("GiftAmount")]
        public decimal? GiftAmount { get; set; }

        [DataMember]
        [TableColumnAttribute("Balance")]
        public decimal? Balance { get; set; }

        [DataMember]
        [TableColumnAttribute("GiftBalance")]
        public decimal? GiftBalance { get; set; }

        [DataMember]
        [TableColumnAttribute("Subsidies")]
        public decimal? Subsidies { get; set; }

        [DataMember]
        [TableColumnAttribute("SurplusTimes")]
        public int? SurplusTimes { get; set; }

        [DataMember]
        [TableColumnAttribute("ConsumeTime")]
        public DateTime? ConsumeTime { get; set; }

        [DataMember]
        [TableColumnAttribute("ConsumeModel")]
        public int? ConsumeModel { get; set; }

        [DataMember]
        [TableColumnAttribute("ChargingModel")]
        public int? ChargingModel { get; set; }

        [DataMember]
        [TableColumnAttribute("IncDec")]
        public int? IncDec { get; set; }

        [DataMember]
        [TableColumnAttribute("CardType")]
        public string CardType { get; set; }

        [DataMember]
        [TableColumnAttribute("SerialNo")]
        public int? SerialNo { get; set; }

        /// <summary>
        /// RequestTime is kept as text and copied verbatim, unlike ConsumeTime, which ToModel
        /// parses into a DateTime.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("RequestTime")]
        public string RequestTime { get; set; }

        [DataMember]
        [TableColumnAttribute("CollectionType")]
        public int? CollectionType { get; set; }

        [DataMember]
        [TableColumnAttribute("IsGreyRecord")]
        public int? IsGreyRecord { get; set; }

        [DataMember]
        [TableColumnAttribute("PayType")]
        public string PayType { get; set; }

        [DataMember]
        [TableColumnAttribute("TimeNo")]
        public int? TimeNo { get; set; }

        [DataMember]
        [TableColumnAttribute("TimeName")]
        public string TimeName { get; set; }

        [DataMember]
        [TableColumnAttribute("OSerialNo")]
        public int? OSerialNo { get; set; }

        /// <summary>
        /// OSerialNo and ORequestTime mirror SerialNo and RequestTime in type and in how ToModel
        /// reads them.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ORequestTime")]
        public string ORequestTime { get; set; }

        [DataMember]
        [TableColumnAttribute("TerminalType")]
        public int? TerminalType { get; set; }

        /// <summary>
        /// The property and column both keep the spelling ReocrdType, and ToModel looks the column
        /// up by that exact string.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("ReocrdType")]
        public int? ReocrdType { get; set; }

        [DataMember]
        [TableColumnAttribute("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }

        [DataMember]
        [TableColumnAttribute("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }

        [DataMember]
        [TableColumnAttribute("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }

        /// <summary>
        /// Builds a model from one row. A null row yields a new model with every property at its
        /// default, never null. Each column is read only if the row's table has it, so a row from a
        /// narrower query just leaves the other properties unset; the Contains test matters because
        /// the DataRow indexer throws ArgumentException for an unknown column name.
        /// </summary>
        public static AbnormalConsum_Info ToModel(DataRow dr)
        {
            AbnormalConsum_Info model = new AbnormalConsum_Info();
            if (dr != null)
            {
                // A database null comes back from the indexer as DBNull.Value, not null, so the !=
                // null test passes and string properties such as ID receive DBNull's empty text
                // rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) model.ID = dr["ID"].ToString();
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null) model.MerchantID = dr["MerchantID"].ToString();
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null) model.MemberID = dr["MemberID"].ToString();
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null) model.MemberCardNo = dr["MemberCardNo"].ToString();
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null) model.TerminalNo = dr["TerminalNo"].ToString();
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null) model.TerminalCode = dr["TerminalCode"].ToString();
                // For numeric and date columns, the extra != "" test is what skips database nulls,
                // since DBNull's text is empty; the nullable property then stays null. ToString
                // and decimal.Parse both use the current culture, so 12.5 round-trips, but text
                // that is not a number throws FormatException and aborts the whole row.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && dr["Amount"].ToString() != "") { model.Amount = decimal.Parse((dr["Amount"].ToString())); }
                if (dr.Table.Columns.Contains("SubsidiesAmount") && dr["SubsidiesAmount"] != null && dr["SubsidiesAmount"].ToString() != "") { model.SubsidiesAmount = decimal.Parse((dr["SubsidiesAmount"].ToString())); }
                // int.Parse accepts only whole-number text: a value printing as "3" gives 3, while
                // "3.00" throws FormatException. These columns must therefore hold values that
                // print without a fractional part.
                if (dr.Table.Columns.Contains("Times") && dr["Times"] != null && dr["Times"].ToString() != "") { model.Times = int.Parse((dr["Times"].ToString())); }
                if (dr.Table.Columns.Contains("GiftAmount") && dr["GiftAmount"] != null && dr["GiftAmount"].ToString() != "") { model.GiftAmount = decimal.Parse((dr["GiftAmount"].ToString())); }
                if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && dr["Balance"].ToString() != "") { model.Balance = decimal.Parse((dr["Balance"].ToString())); }
                if (dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && dr["GiftBalance"].ToString() != "") { model.GiftBalance = decimal.Parse((dr["GiftBalance"].ToString())); }
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && dr["Subsidies"].ToString() != "") { model.Subsidies = decimal.Parse((dr["Subsidies"].ToString())); }
                if (dr.Table.Columns.Contains("SurplusTimes") && dr["SurplusTimes"] != null && dr["SurplusTimes"].ToString() != "") { model.SurplusTimes = int.Parse((dr["SurplusTimes"].ToString())); }
                // ConsumeTime goes through ToString and back through DateTime.Parse, both in the
                // current culture. The general date format drops fractions of a second, so
                // 10:15:30.750 comes back as 10:15:30.
                if (dr.Table.Columns.Contains("ConsumeTime") && dr["ConsumeTime"] != null && dr["ConsumeTime"].ToString() != "") { model.ConsumeTime = DateTime.Parse((dr["ConsumeTime"].ToString())); }
                if (dr.Table.Columns.Contains("ConsumeModel") && dr["ConsumeModel"] != null && dr["ConsumeModel"].ToString() != "") { model.ConsumeModel = int.Parse((dr["ConsumeModel"].ToString())); }
                if (dr.Table.Columns.Contains("ChargingModel") && dr["ChargingModel"] != null && dr["ChargingModel"].ToString() != "") { model.ChargingModel = int.Parse((dr["ChargingModel"].ToString())); }
                if (dr.Table.Columns.Contains("IncDec") && dr["IncDec"] != null && dr["IncDec"].ToString() != "") { model.IncDec = int.Parse((dr["IncDec"].ToString())); }
                if (dr.Table.Columns.Contains("CardType") && dr["CardType"] != null) model.CardType = dr["CardType"].ToString();
                if (dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && dr["SerialNo"].ToString() != "") { model.SerialNo = int.Parse((dr["SerialNo"].ToString())); }
                if (dr.Table.Columns.Contains("RequestTime") && dr["RequestTime"] != null) model.RequestTime = dr["RequestTime"].ToString();
                if (dr.Table.Columns.Contains("CollectionType") && dr["CollectionType"] != null && dr["CollectionType"].ToString() != "") { model.CollectionType = int.Parse((dr["CollectionType"].ToString())); }
                if (dr.Table.Columns.Contains("IsGreyRecord") && dr["IsGreyRecord"] != null && dr["IsGreyRecord"].ToString() != "") { model.IsGreyRecord = int.Parse((dr["IsGreyRecord"].ToString())); }
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null) model.PayType = dr["PayType"].ToString();
                if (dr.Table.Columns.Contains("TimeNo") && dr["TimeNo"] != null && dr["TimeNo"].ToString() != "") { model.TimeNo = int.Parse((dr["TimeNo"].ToString())); }
                if (dr.Table.Columns.Contains("TimeName") && dr["TimeName"] != null) model.TimeName = dr["TimeName"].ToString();
                if (dr.Table.Columns.Contains("OSerialNo") && dr["OSerialNo"] != null && dr["OSerialNo"].ToString() != "") { model.OSerialNo = int.Parse((dr["OSerialNo"].ToString())); }
                if (dr.Table.Columns.Contains("ORequestTime") && dr["ORequestTime"] != null) model.ORequestTime = dr["ORequestTime"].ToString();
                if (dr.Table.Columns.Contains("TerminalType") && dr["TerminalType"] != null && dr["TerminalType"].ToString() != "") { model.TerminalType = int.Parse((dr["TerminalType"].ToString())); }
                if (dr.Table.Columns.Contains("ReocrdType") && dr["ReocrdType"] != null && dr["ReocrdType"].ToString() != "") { model.ReocrdType = int.Parse((dr["ReocrdType"].ToString())); }
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null) model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null) model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null) model.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                // IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks are inherited
                // from AbsModel. IsEnabled is parsed as decimal, so the flag is a number, not a
                // bool.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "") { model.IsEnabled = decimal.Parse((dr["IsEnabled"].ToString())); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) model.CreateBy = dr["CreateBy"].ToString();
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "") { model.CreateDate = DateTime.Parse((dr["CreateDate"].ToString())); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) model.ModifyBy = dr["ModifyBy"].ToString();
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "") { model.ModifyDate = DateTime.Parse((dr["ModifyDate"].ToString())); }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) model.Remarks = dr["Remarks"].ToString();
            }
            return model;
        }

        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows, so callers must
        /// test for null before iterating. Otherwise the list holds one model per row in the
        /// table's row order, and a row that fails to parse throws out of the loop with no partial
        /// list returned.
        /// </summary>
        public static IList<AbnormalConsum_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) { return null; }
            IList<AbnormalConsum_Info> modelList = new List<AbnormalConsum_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
