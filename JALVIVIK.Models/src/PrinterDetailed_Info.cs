/*
 * Links an order number to a ticket printer and records whether and when that print happened,
 * building instances from ADO.NET rows. ToModel copies the matching columns of a DataRow, parsing
 * isPrint as an int and PrintTime as a DateTime. ToList maps every row of a DataTable the same
 * way. Both parsed fields stay null when their cell is missing or DBNull, so a null isPrint is
 * distinct from 0.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// PrinterDetailed_Info
    /// </summary>
    [Serializable]
    [DataContract]
    [TableNameAttribute("PrinterDetailed_Info")]
    public class PrinterDetailed_Info : AbsModel
    {
        /// <summary>
        /// ToModel starts from this empty instance, so isPrint and PrintTime begin as null rather
        /// than 0 or DateTime.MinValue.
        /// </summary>
        public PrinterDetailed_Info()
        { }


        #region Model
        /// <summary>
        /// 小票机打印关联订单表
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrderNo")]
        public string OrderNo { set; get; }
        /// <summary>
        /// 小票机外键关联
        /// </summary>
        [DataMember]
        [TableColumnAttribute("SmallTicketPrinterID")]
        public string SmallTicketPrinterID { set; get; }
        /// <summary>
        /// 是否在厨房打印0.未打印,1.已打印
        /// </summary>
        [DataMember]
        [TableColumnAttribute("isPrint")]
        public int? isPrint { set; get; }
        /// <summary>
        /// 打印时间
        /// </summary>
        [DataMember]
        [TableColumnAttribute("PrintTime")]
        public DateTime? PrintTime { set; get; }



        #endregion Model

        #region Help


        /// <summary>
        /// 将DataRow中的值赋予Model中对应的属性
        /// </summary>
        /// <param name="dr">数据行</param>
        public static PrinterDetailed_Info ToModel(DataRow dr)
        {
            // A null row yields an empty instance rather than null.
            PrinterDetailed_Info model = new PrinterDetailed_Info();
            if (dr != null)
            {
                // Columns.Contains comes first because a DataRow indexer throws ArgumentException
                // for a name its table lacks.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null)
                {
                    model.OrderNo = dr["OrderNo"].ToString();
                }
                // SmallTicketPrinterID is copied as a string; nothing here checks it against any
                // printer record.
                if (dr.Table.Columns.Contains("SmallTicketPrinterID") && dr["SmallTicketPrinterID"] != null)
                {
                    model.SmallTicketPrinterID = dr["SmallTicketPrinterID"].ToString();
                }
                // isPrint uses int.Parse, so the cell text must be a whole number such as "1";
                // text like "1.0" throws FormatException, and an empty or DBNull cell leaves
                // isPrint null.
                if (dr.Table.Columns.Contains("isPrint") && dr["isPrint"] != null && dr["isPrint"].ToString() != "")
                {
                    model.isPrint = int.Parse(dr["isPrint"].ToString());
                }
                // PrintTime is set only when the cell has text, so a row whose PrintTime is NULL
                // keeps PrintTime null even if isPrint is 1.
                if (dr.Table.Columns.Contains("PrintTime") && dr["PrintTime"] != null && dr["PrintTime"].ToString() != "")
                {
                    model.PrintTime = DateTime.Parse(dr["PrintTime"].ToString());
                }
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
        public static IList<PrinterDetailed_Info> ToList(DataTable dt)
        {
            // A null or zero-row table returns null; otherwise there is one model per row, in
            // table order.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                var modelList = new List<PrinterDetailed_Info>();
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
