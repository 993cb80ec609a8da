/*
 * Represents a receipt printer and builds it from ADO.NET query results. ToModel copies each
 * column present in a DataRow into a new instance, and ToList repeats that for every row of a
 * DataTable. AreaID carries a ForeignKey attribute that also names AreaName, and the AreaName
 * property, which has no TableColumn, is filled by ToModel only when the row contains a column of
 * that name. ID, IsEnabled, the audit fields and OperatorName are inherited from AbsModel.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 小票打印机表
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("SmallTicketPrinter_Info")]
    public class SmallTicketPrinter_Info : AbsModel
    {
        [DataMember]
        [TableColumn("PrinterNo")]
        public string PrinterNo { get; set; }
        
        [DataMember]
        [TableColumn("PrinterName")]
        public string PrinterName { get; set; }
        
        /// <summary>
        /// PrinterType is the only parsed field specific to the printer, and it stays null when the
        /// column is NULL or missing.
        /// </summary>
        [DataMember]
        [TableColumn("PrinterType")]
        public int? PrinterType { get; set; }
        
        /// <summary>
        /// Addr and both CommParameters fields are stored as plain text and copied without parsing,
        /// so their format is whatever the column holds.
        /// </summary>
        [DataMember]
        [TableColumn("Addr")]
        public string Addr { get; set; }
        
        [DataMember]
        [TableColumn("CommParameters1")]
        public string CommParameters1 { get; set; }
        
        [DataMember]
        [TableColumn("CommParameters2")]
        public string CommParameters2 { get; set; }
        
        /// <summary>
        /// The ForeignKey arguments refer to Area_Info and AreaName, and AreaName is the property
        /// ToModel fills further down from a column of that name.
        /// </summary>
        [DataMember]
        [TableColumn("AreaID")]
        [ForeignKey("Area_Info", "AreaName", "ID", "left join", "ab")]
        public string AreaID { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }
        
        /// <summary>
        /// 返回对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static SmallTicketPrinter_Info ToModel(System.Data.DataRow dr)
        {
            // A null row gives a model with every property at its default instead of null.
            SmallTicketPrinter_Info model = new SmallTicketPrinter_Info();
            if (dr != null)
            {
                // A missing column leaves the property null, while a database NULL becomes ""
                // because DBNull.Value passes the null test and its text is empty.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("PrinterNo") && dr["PrinterNo"] != null)
                {
                    model.PrinterNo = dr["PrinterNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PrinterName") && dr["PrinterName"] != null)
                {
                    model.PrinterName = dr["PrinterName"].ToString();
                }
                // int.Parse rejects text that is not a whole number, so a value such as "1.5"
                // throws FormatException and the whole row fails.
                if (dr.Table.Columns.Contains("PrinterType") && dr["PrinterType"] != null && !String.IsNullOrEmpty(dr["PrinterType"].ToString()))
                {
                    model.PrinterType = int.Parse(dr["PrinterType"].ToString());
                }
                if (dr.Table.Columns.Contains("Addr") && dr["Addr"] != null)
                {
                    model.Addr = dr["Addr"].ToString();
                }
                if (dr.Table.Columns.Contains("CommParameters1") && dr["CommParameters1"] != null)
                {
                    model.CommParameters1 = dr["CommParameters1"].ToString();
                }
                if (dr.Table.Columns.Contains("CommParameters2") && dr["CommParameters2"] != null)
                {
                    model.CommParameters2 = dr["CommParameters2"].ToString();
                }
                // IsEnabled is parsed as a decimal, and the dates go through a text round trip in
                // the current culture that drops fractional seconds.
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
                // AreaName is read only when the result set includes that column; rows holding
                // just the printer table's own columns leave it null.
                if (dr.Table.Columns.Contains("AreaName") && dr["AreaName"] != null)
                {
                    model.AreaName = dr["AreaName"].ToString();
                }
                // OperatorName is inherited and is filled on the same condition, namely that the
                // column is present.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 返回列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<SmallTicketPrinter_Info> ToList(System.Data.DataTable dt)
        {
            // A null table or zero rows gives null rather than an empty list, so callers must
            // check for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<SmallTicketPrinter_Info> list = new List<SmallTicketPrinter_Info>();
            // The rows are converted in order, and the list has exactly one model per row.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(ToModel(dt.Rows[i]));
            }
            return list;
        }
    }
}
