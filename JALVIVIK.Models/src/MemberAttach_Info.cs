/*
 * Maps one database row or table into MemberAttach_Info objects, which carry per-member money and
 * count limits, several timestamps, a QR code and terminal details. The attributes pair the class
 * and each property with a table or column name, and mark them for DataContract serialization.
 * ToModel reads a single DataRow column by column, skips columns that are absent or empty, and
 * parses text into typed values. ToList applies ToModel to every row of a DataTable. Neither
 * method keeps state, so calls can be made in any order.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Attribute;
using JALVIVIK.Models;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Serializable and DataContract allow both binary and DataContract serialization; only the
    /// properties marked DataMember join the DataContract form.
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("MemberAttach_Info")]
    public class MemberAttach_Info : AbsModel
    {


        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID { get; set; }

        [DataMember]
        [TableColumn("LimitMoney")]
        public decimal? LimitMoney { get; set; }

        [DataMember]
        [TableColumn("LimitTime")]
        public int? LimitTime { get; set; }

        [DataMember]
        [TableColumn("Monthlylimit")]
        public decimal? Monthlylimit { get; set; }

        /// <summary>
        /// Unlike the other numeric limits this property is a plain int, so a missing or empty
        /// MonthlyTime column leaves it at 0 instead of null, and callers cannot tell "not set"
        /// from zero.
        /// </summary>
        [DataMember]
        [TableColumn("MonthlyTime")]
        public int MonthlyTime { get; set; }

        [DataMember]
        [TableColumn("TimeFriLimitMoney")]
        public decimal? TimeFriLimitMoney { get; set; }

        [DataMember]
        [TableColumn("TimeFriLimitTime")]
        public int? TimeFriLimitTime { get; set; }

        [DataMember]
        [TableColumn("TimeSecLimitMoney")]
        public decimal? TimeSecLimitMoney { get; set; }

        [DataMember]
        [TableColumn("TimeSecLimitTime")]
        public int? TimeSecLimitTime { get; set; }

        [DataMember]
        [TableColumn("TimeThirdLimitMoney")]
        public decimal? TimeThirdLimitMoney { get; set; }

        [DataMember]
        [TableColumn("TimeThirdLimitTime")]
        public int? TimeThirdLimitTime { get; set; }

        [DataMember]
        [TableColumn("TimeFourthLimitMoney")]
        public decimal? TimeFourthLimitMoney { get; set; }

        [DataMember]
        [TableColumn("TimeFourthLimitTime")]
        public int? TimeFourthLimitTime { get; set; }

        [DataMember]
        [TableColumn("SerialNo")]
        public int? SerialNo { get; set; }

        [DataMember]
        [TableColumn("RechargeTime")]
        public DateTime? RechargeTime { get; set; }

        [DataMember]
        [TableColumn("SubsidTime")]
        public DateTime? SubsidTime { get; set; }

        [DataMember]
        [TableColumn("ClearSubsidyTime")]
        public DateTime? ClearSubsidyTime { get; set; }

        [DataMember]
        [TableColumn("ConsumeTime")]
        public DateTime? ConsumeTime { get; set; }

        [DataMember]
        [TableColumn("QRCode")]
        public string QRCode { get; set; }

        [DataMember]
        [TableColumn("GenerateQRCodeDate")]
        public DateTime? GenerateQRCodeDate { get; set; }

        /// <summary>
        /// RequestTime is kept as text and copied without parsing, so whatever format the column
        /// holds passes through unchanged.
        /// </summary>
        [DataMember]
        [TableColumn("RequestTime")]
        public string RequestTime { get; set; }

        [DataMember]
        [TableColumn("TransactionType")]
        public int? TransactionType { get; set; }

        [DataMember]
        [TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }

        /// <summary>
        /// Builds a model by testing each known column and copying it only when the row's table has
        /// that column, so a query that selects only some columns still maps without error. Every
        /// value goes through ToString before it is parsed, so the result does not depend on the
        /// column's database type as long as its text parses.
        /// </summary>
        public static MemberAttach_Info ToModel(DataRow dr)
        {
            MemberAttach_Info model = new MemberAttach_Info();
            // A null row is not an error: the caller gets a new model whose properties all keep
            // their defaults.
            if (dr != null)
            {
                // A DataRow indexer returns DBNull.Value for a database null rather than null, so
                // this check passes on a null ID and ToString gives "". String properties such as
                // ID, MemberID, QRCode and Remarks therefore end up "" for database nulls, not
                // null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }

                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }

                // The IsNullOrEmpty test catches database nulls, because DBNull.Value.ToString()
                // is "". For example, a NULL LimitMoney gives "", the branch is skipped and
                // LimitMoney stays null, while a stored 50.00 gives "50.00" and parses to 50.00m.
                if (dr.Table.Columns.Contains("LimitMoney") && dr["LimitMoney"] != null && !string.IsNullOrEmpty(dr["LimitMoney"].ToString()))
                {
                    // decimal.Parse uses the current culture and throws FormatException for text
                    // that is not a number, so one bad cell stops the whole row from mapping.
                    model.LimitMoney = decimal.Parse(dr["LimitMoney"].ToString());
                }

                if (dr.Table.Columns.Contains("LimitTime") && dr["LimitTime"] != null && !string.IsNullOrEmpty(dr["LimitTime"].ToString()))
                {
                    model.LimitTime = int.Parse(dr["LimitTime"].ToString());
                }

                if (dr.Table.Columns.Contains("Monthlylimit") && dr["Monthlylimit"] != null && !string.IsNullOrEmpty(dr["Monthlylimit"].ToString()))
                {
                    model.Monthlylimit = decimal.Parse(dr["Monthlylimit"].ToString());
                }

                // A NULL MonthlyTime is skipped here, so the non-nullable property stays 0.
                if (dr.Table.Columns.Contains("MonthlyTime") && dr["MonthlyTime"] != null && !string.IsNullOrEmpty(dr["MonthlyTime"].ToString()))
                {
                    model.MonthlyTime = int.Parse(dr["MonthlyTime"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeFriLimitMoney") && dr["TimeFriLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeFriLimitMoney"].ToString()))
                {
                    model.TimeFriLimitMoney = decimal.Parse(dr["TimeFriLimitMoney"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeFriLimitTime") && dr["TimeFriLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeFriLimitTime"].ToString()))
                {
                    model.TimeFriLimitTime = int.Parse(dr["TimeFriLimitTime"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeSecLimitMoney") && dr["TimeSecLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeSecLimitMoney"].ToString()))
                {
                    model.TimeSecLimitMoney = decimal.Parse(dr["TimeSecLimitMoney"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeSecLimitTime") && dr["TimeSecLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeSecLimitTime"].ToString()))
                {
                    model.TimeSecLimitTime = int.Parse(dr["TimeSecLimitTime"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeThirdLimitMoney") && dr["TimeThirdLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeThirdLimitMoney"].ToString()))
                {
                    model.TimeThirdLimitMoney = decimal.Parse(dr["TimeThirdLimitMoney"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeThirdLimitTime") && dr["TimeThirdLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeThirdLimitTime"].ToString()))
                {
                    model.TimeThirdLimitTime = int.Parse(dr["TimeThirdLimitTime"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeFourthLimitMoney") && dr["TimeFourthLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeFourthLimitMoney"].ToString()))
                {
                    model.TimeFourthLimitMoney = decimal.Parse(dr["TimeFourthLimitMoney"].ToString());
                }

                if (dr.Table.Columns.Contains("TimeFourthLimitTime") && dr["TimeFourthLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeFourthLimitTime"].ToString()))
                {
                    model.TimeFourthLimitTime = int.Parse(dr["TimeFourthLimitTime"].ToString());
                }

                if (dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && !string.IsNullOrEmpty(dr["SerialNo"].ToString()))
                {
                    model.SerialNo = int.Parse(dr["SerialNo"].ToString());
                }

                if (dr.Table.Columns.Contains("RechargeTime") && dr["RechargeTime"] != null && !string.IsNullOrEmpty(dr["RechargeTime"].ToString()))
                {
                    // DateTime values are first turned into text and then parsed back, both in the
                    // current culture, so the result matches the stored value only to the
                    // precision that ToString writes.
                    model.RechargeTime = DateTime.Parse(dr["RechargeTime"].ToString());
                }

                if (dr.Table.Columns.Contains("SubsidTime") && dr["SubsidTime"] != null && !string.IsNullOrEmpty(dr["SubsidTime"].ToString()))
                {
                    model.SubsidTime = DateTime.Parse(dr["SubsidTime"].ToString());
                }

                if (dr.Table.Columns.Contains("ClearSubsidyTime") && dr["ClearSubsidyTime"] != null && !string.IsNullOrEmpty(dr["ClearSubsidyTime"].ToString()))
                {
                    model.ClearSubsidyTime = DateTime.Parse(dr["ClearSubsidyTime"].ToString());
                }

                if (dr.Table.Columns.Contains("ConsumeTime") && dr["ConsumeTime"] != null && !string.IsNullOrEmpty(dr["ConsumeTime"].ToString()))
                {
                    model.ConsumeTime = DateTime.Parse(dr["ConsumeTime"].ToString());
                }

                if (dr.Table.Columns.Contains("QRCode") && dr["QRCode"] != null)
                {
                    model.QRCode = dr["QRCode"].ToString();
                }

                if (dr.Table.Columns.Contains("GenerateQRCodeDate") && dr["GenerateQRCodeDate"] != null && !string.IsNullOrEmpty(dr["GenerateQRCodeDate"].ToString()))
                {
                    model.GenerateQRCodeDate = DateTime.Parse(dr["GenerateQRCodeDate"].ToString());
                }

                if (dr.Table.Columns.Contains("RequestTime") && dr["RequestTime"] != null)
                {
                    model.RequestTime = dr["RequestTime"].ToString();
                }

                if (dr.Table.Columns.Contains("TransactionType") && dr["TransactionType"] != null && !string.IsNullOrEmpty(dr["TransactionType"].ToString()))
                {
                    model.TransactionType = int.Parse(dr["TransactionType"].ToString());
                }

                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }

                // ID, IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks belong to
                // the AbsModel base and are filled the same way here; IsEnabled is parsed as a
                // decimal.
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

            return model;
        }

        /// <summary>
        /// Converts each row of the table, in row order, by calling ToModel, so every row follows
        /// the same column and parsing rules.
        /// </summary>
        public static IList<MemberAttach_Info> ToList(DataTable dt)
        {
            // A null table and a table with no rows both return null, not an empty list, so
            // callers must check for null before they enumerate.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<MemberAttach_Info> modelList = new List<MemberAttach_Info>();
                foreach (DataRow dr in dt.Rows)
                {
                    // If ToModel throws on a bad value, the exception leaves this method and no
                    // partial list is returned.
                    modelList.Add(ToModel(dr));
                }

                return modelList;
            }
        }
    }
}
