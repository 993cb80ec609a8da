/*
 * Maps data rows onto TradingTimedetails_Info models and whole tables onto lists of them. Each
 * model holds a TradingTimeID string and four parallel time slots named First, Sec, Third and
 * Fourth. Each slot has an Int32 IsTime flag, a name, a start and an end time kept as raw strings,
 * a decimal subsidy amount and a time attribute string. ToList passes every DataTable row through
 * ToModel. ToModel copies each column present in the row's table and skips those it lacks, then
 * fills ID, IsEnabled and the create, modify and Remarks fields inherited from AbsModel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 交易时间列表Model
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("TradingTimedetails_Info")]
    public class TradingTimedetails_Info : AbsModel
    {

        #region 属性

        /// <summary>
        /// 交易时间ID
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TradingTimeID")]
        public string TradingTimeID { get; set; }

        /// <summary>
        /// 开启时间1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("IsTimeFirst")]
        public Int32? IsTimeFirst { get; set; }

        /// <summary>
        /// 时间1名称
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeNameFirst")]
        public string TimeNameFirst { get; set; }

        /// <summary>
        /// 开始时间1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeStartFirst")]
        public string TimeStartFirst { get; set; }

        /// <summary>
        /// 结束时间1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeEndFirst")]
        public string TimeEndFirst { get; set; }

        /// <summary>
        /// 补助金额1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SubsidyAmountFirst")]
        public Decimal? SubsidyAmountFirst { get; set; }

        /// <summary>
        /// 时间属性1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeFirst")]
        public string TimeAttributeFirst { get; set; }

        /// <summary>
        /// 开启时间2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("IsTimeSec")]
        public Int32? IsTimeSec { get; set; }

        /// <summary>
        /// 时间2名称
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeNameSec")]
        public string TimeNameSec { get; set; }

        /// <summary>
        /// 开始时间2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeStartSec")]
        public string TimeStartSec { get; set; }

        /// <summary>
        /// 结束时间2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeEndSec")]
        public string TimeEndSec { get; set; }

        /// <summary>
        /// 补助金额2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SubsidyAmountSec")]
        public Decimal? SubsidyAmountSec { get; set; }

        /// <summary>
        /// 时间属性2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeSec")]
        public string TimeAttributeSec { get; set; }

        /// <summary>
        /// 开启时间3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("IsTimeThird")]
        public Int32? IsTimeThird { get; set; }

        /// <summary>
        /// 时间3名称
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeNameThird")]
        public string TimeNameThird { get; set; }

        /// <summary>
        /// 开始时间3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeStartThird")]
        public string TimeStartThird { get; set; }

        /// <summary>
        /// 结束时间3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeEndThird")]
        public string TimeEndThird { get; set; }

        /// <summary>
        /// 补助金额3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SubsidyAmountThird")]
        public Decimal? SubsidyAmountThird { get; set; }

        /// <summary>
        /// 时间属性3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeThird")]
        public string TimeAttributeThird { get; set; }

        /// <summary>
        /// 开启时间4
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("IsTimeFourth")]
        public Int32? IsTimeFourth { get; set; }

        /// <summary>
        /// 时间4名称
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeNameFourth")]
        public string TimeNameFourth { get; set; }

        /// <summary>
        /// 开始时间4
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeStartFourth")]
        public string TimeStartFourth { get; set; }

        /// <summary>
        /// 结束时间4
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeEndFourth")]
        public string TimeEndFourth { get; set; }

        /// <summary>
        /// 补助金额4
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SubsidyAmountFourth")]
        public Decimal? SubsidyAmountFourth { get; set; }

        /// <summary>
        /// 时间属性4
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributeFourth")]
        public string TimeAttributeFourth { get; set; }

        /// <summary>
        /// 对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static TradingTimedetails_Info ToModel(System.Data.DataRow dr)
        {
            // With a null row the new model is returned untouched, so all slot names, times, flags
            // and amounts are null.
            TradingTimedetails_Info model = new TradingTimedetails_Info();
            if (dr != null)
            {
                // The string columns here get only a != null test, which a database NULL passes as
                // DBNull.Value. Its ToString is empty, so such a cell becomes "" instead of null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) { model.ID = dr["ID"].ToString(); }
                if (dr.Table.Columns.Contains("TradingTimeID") && dr["TradingTimeID"] != null) { model.TradingTimeID = dr["TradingTimeID"].ToString(); }
                // The slot flag is parsed with int.Parse only when the cell's text is non-empty. A
                // NULL cell leaves IsTimeFirst null, "1" gives 1, and "1.0" or non-numeric text
                // throws FormatException.
                if (dr.Table.Columns.Contains("IsTimeFirst") && dr["IsTimeFirst"] != null && !string.IsNullOrEmpty(dr["IsTimeFirst"].ToString())) { model.IsTimeFirst = int.Parse(dr["IsTimeFirst"].ToString()); }
                if (dr.Table.Columns.Contains("TimeNameFirst") && dr["TimeNameFirst"] != null) { model.TimeNameFirst = dr["TimeNameFirst"].ToString(); }
                // Start and end times are copied as whatever text the cell's value formats to,
                // with no parsing, format check or check that the start comes before the end.
                if (dr.Table.Columns.Contains("TimeStartFirst") && dr["TimeStartFirst"] != null) { model.TimeStartFirst = dr["TimeStartFirst"].ToString(); }
                if (dr.Table.Columns.Contains("TimeEndFirst") && dr["TimeEndFirst"] != null) { model.TimeEndFirst = dr["TimeEndFirst"].ToString(); }
                // The time attribute of slot one is stored as the cell's text, and ToModel does
                // not compare it with any other record.
                if (dr.Table.Columns.Contains("TimeAttributeFirst") && dr["TimeAttributeFirst"] != null) { model.TimeAttributeFirst = dr["TimeAttributeFirst"].ToString(); }
                // Slot two follows slot one's rules: IsTimeSec goes through int.Parse when
                // non-empty, and its name, start, end and attribute are copied as text.
                if (dr.Table.Columns.Contains("IsTimeSec") && dr["IsTimeSec"] != null && !string.IsNullOrEmpty(dr["IsTimeSec"].ToString())) { model.IsTimeSec = int.Parse(dr["IsTimeSec"].ToString()); }
                if (dr.Table.Columns.Contains("TimeNameSec") && dr["TimeNameSec"] != null) { model.TimeNameSec = dr["TimeNameSec"].ToString(); }
                if (dr.Table.Columns.Contains("TimeStartSec") && dr["TimeStartSec"] != null) { model.TimeStartSec = dr["TimeStartSec"].ToString(); }
                if (dr.Table.Columns.Contains("TimeEndSec") && dr["TimeEndSec"] != null) { model.TimeEndSec = dr["TimeEndSec"].ToString(); }
                if (dr.Table.Columns.Contains("TimeAttributeSec") && dr["TimeAttributeSec"] != null) { model.TimeAttributeSec = dr["TimeAttributeSec"].ToString(); }
                // Slot three follows the same pattern. Each slot is mapped on its own, so one slot
                // can be filled while another is null or empty.
                if (dr.Table.Columns.Contains("IsTimeThird") && dr["IsTimeThird"] != null && !string.IsNullOrEmpty(dr["IsTimeThird"].ToString())) { model.IsTimeThird = int.Parse(dr["IsTimeThird"].ToString()); }
                if (dr.Table.Columns.Contains("TimeNameThird") && dr["TimeNameThird"] != null) { model.TimeNameThird = dr["TimeNameThird"].ToString(); }
                if (dr.Table.Columns.Contains("TimeStartThird") && dr["TimeStartThird"] != null) { model.TimeStartThird = dr["TimeStartThird"].ToString(); }
                if (dr.Table.Columns.Contains("TimeEndThird") && dr["TimeEndThird"] != null) { model.TimeEndThird = dr["TimeEndThird"].ToString(); }
                if (dr.Table.Columns.Contains("TimeAttributeThird") && dr["TimeAttributeThird"] != null) { model.TimeAttributeThird = dr["TimeAttributeThird"].ToString(); }
                // Slot four is the last. The slots are separate properties rather than a
                // collection, so a fifth slot would need its own properties and its own lines in
                // ToModel.
                if (dr.Table.Columns.Contains("IsTimeFourth") && dr["IsTimeFourth"] != null && !string.IsNullOrEmpty(dr["IsTimeFourth"].ToString())) { model.IsTimeFourth = int.Parse(dr["IsTimeFourth"].ToString()); }
                if (dr.Table.Columns.Contains("TimeNameFourth") && dr["TimeNameFourth"] != null) { model.TimeNameFourth = dr["TimeNameFourth"].ToString(); }
                if (dr.Table.Columns.Contains("TimeStartFourth") && dr["TimeStartFourth"] != null) { model.TimeStartFourth = dr["TimeStartFourth"].ToString(); }
                if (dr.Table.Columns.Contains("TimeEndFourth") && dr["TimeEndFourth"] != null) { model.TimeEndFourth = dr["TimeEndFourth"].ToString(); }
                if (dr.Table.Columns.Contains("TimeAttributeFourth") && dr["TimeAttributeFourth"] != null) { model.TimeAttributeFourth = dr["TimeAttributeFourth"].ToString(); }

                // The four subsidy amounts are read after all the text fields, and since each
                // assignment touches only its own property, that order does not change the result.
                // decimal.Parse uses the current culture, so "12.5" gives 12.5m where the period
                // is the decimal separator.
                if (dr.Table.Columns.Contains("SubsidyAmountFirst") && dr["SubsidyAmountFirst"] != null && !string.IsNullOrEmpty(dr["SubsidyAmountFirst"].ToString())) { model.SubsidyAmountFirst = decimal.Parse(dr["SubsidyAmountFirst"].ToString()); }
                if (dr.Table.Columns.Contains("SubsidyAmountSec") && dr["SubsidyAmountSec"] != null && !string.IsNullOrEmpty(dr["SubsidyAmountSec"].ToString())) { model.SubsidyAmountSec = decimal.Parse(dr["SubsidyAmountSec"].ToString()); }
                if (dr.Table.Columns.Contains("SubsidyAmountThird") && dr["SubsidyAmountThird"] != null && !string.IsNullOrEmpty(dr["SubsidyAmountThird"].ToString())) { model.SubsidyAmountThird = decimal.Parse(dr["SubsidyAmountThird"].ToString()); }
                if (dr.Table.Columns.Contains("SubsidyAmountFourth") && dr["SubsidyAmountFourth"] != null && !string.IsNullOrEmpty(dr["SubsidyAmountFourth"].ToString())) { model.SubsidyAmountFourth = decimal.Parse(dr["SubsidyAmountFourth"].ToString()); }
                // IsEnabled goes through decimal.Parse, unlike the Int32 slot flags, so "1.00" is
                // accepted here.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString())) { model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString()); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) { model.CreateBy = dr["CreateBy"].ToString(); }
                // CreateDate and ModifyDate are formatted to text and parsed back with
                // DateTime.Parse under the current culture. Text that culture cannot read throws
                // FormatException and ends the mapping.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString())) { model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString()); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) { model.ModifyBy = dr["ModifyBy"].ToString(); }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString())) { model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString()); }
                // An empty or NULL Remarks cell is stored as an empty string, as with the other
                // string columns.
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) { model.Remarks = dr["Remarks"].ToString(); }
            }
            // If any Parse above throws, no model is returned and the exception reaches the caller
            // of ToModel or ToList.
            return model;
        }

        /// <summary>
        /// 对象转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<TradingTimedetails_Info> ToList(System.Data.DataTable dt)
        {
            // A null or empty table gives null, so code that iterates the result must check for
            // null first.
            if (dt == null || dt.Rows.Count == 0) { return null; }
            IList<TradingTimedetails_Info> modelList = new List<TradingTimedetails_Info>();
            // Rows are visited in the table's order, and the list keeps that order.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Each row produces its own new model, and a column missing from the table leaves
                // that property at its default.
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
        #endregion

    }
}
