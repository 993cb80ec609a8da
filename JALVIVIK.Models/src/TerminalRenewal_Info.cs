/*
 * Maps rows of the TerminalRenewal_Info table onto a data-contract model of one terminal renewal
 * order: quantity, unit price, total, renewal length in months, payment and refund details, and
 * three reserved text fields. TableName and TableColumn tie the class to its table and each
 * property to a column, and DataMember marks what DataContract serialization carries. ToModel
 * fills one instance from a DataRow, including the audit fields inherited from AbsModel. ToList
 * runs ToModel over every row of a DataTable. Nothing is kept between calls, and each call builds
 * new objects.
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
    /// 终端续费表
    /// </summary>
    [Serializable, DataContract, TableName("TerminalRenewal_Info")]
    public class TerminalRenewal_Info : AbsModel
    {
        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember, TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember, TableColumn("OrderNo")]
        public string OrderNo { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [DataMember, TableColumn("Quantity")]
        public int? Quantity { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        [DataMember, TableColumn("Price")]
        public decimal? Price { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        [DataMember, TableColumn("TotalAmount")]
        public decimal? TotalAmount { get; set; }
        /// <summary>
        /// 续费期限(月)
        /// </summary>
        [DataMember, TableColumn("Renewal")]
        public float? Renewal { get; set; }
        /// <summary>
        /// 付款状态
        /// </summary>
        [DataMember, TableColumn("Paystate")]
        public int? Paystate { get; set; }
        /// <summary>
        /// 支付单号
        /// </summary>
        [DataMember, TableColumn("PayOrderNo")]
        public string PayOrderNo { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember, TableColumn("PayDate")]
        public DateTime? PayDate { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember, TableColumn("ReturnAmount")]
        public decimal? ReturnAmount { get; set; }
        /// <summary>
        /// 退款编号
        /// </summary>
        [DataMember, TableColumn("ReturnOrderNo")]
        public string ReturnOrderNo { get; set; }
        /// <summary>
        /// 退款时间
        /// </summary>
        [DataMember, TableColumn("ReturnDate")]
        public DateTime? ReturnDate { get; set; }
        /// <summary>
        /// 保留字段1
        /// </summary>
        [DataMember, TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }

        /// <summary>
        /// 保留字段2
        /// </summary>
        [DataMember, TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }

        /// <summary>
        /// 保留字段3
        /// </summary>
        [DataMember, TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }

        /// <summary>
        /// Fills a new model column by column. A column missing from the row's table leaves its
        /// property at its default, so a partial SELECT still works and only the selected fields
        /// get values.
        /// </summary>
        public static TerminalRenewal_Info ToModel(DataRow dr)
        {
            // The instance is created before the null check, so a null row gives an empty model
            // with every property null rather than a null reference.
            var model = new TerminalRenewal_Info();
            if (dr != null)
            {
                // The DataRow indexer returns DBNull.Value, never null, for a database NULL, so
                // this null test passes whenever the column exists. DBNull.ToString() returns an
                // empty string, which is why text properties end up as "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderNo") && dr["OrderNo"] != null)
                {
                    model.OrderNo = dr["OrderNo"].ToString();
                }
                // Numeric columns add an empty-string test, so DBNull leaves the nullable property
                // null. Otherwise the value is turned into text and parsed back under the current
                // culture: a stored 3 becomes "3" and then 3. Text that is not a number throws
                // FormatException, and no model is returned.
                if (dr.Table.Columns.Contains("Quantity") && dr["Quantity"] != null && !string.IsNullOrEmpty(dr["Quantity"].ToString()))
                {
                    model.Quantity = int.Parse(dr["Quantity"].ToString());
                }
                if (dr.Table.Columns.Contains("Price") && dr["Price"] != null && !string.IsNullOrEmpty(dr["Price"].ToString()))
                {
                    model.Price = decimal.Parse(dr["Price"].ToString());
                }
                if (dr.Table.Columns.Contains("TotalAmount") && dr["TotalAmount"] != null && !string.IsNullOrEmpty(dr["TotalAmount"].ToString()))
                {
                    model.TotalAmount = decimal.Parse(dr["TotalAmount"].ToString());
                }
                // Renewal is parsed as a float number of months, so a stored 1.5 gives 1.5f and a
                // stored 12 gives 12f.
                if (dr.Table.Columns.Contains("Renewal") && dr["Renewal"] != null && !string.IsNullOrEmpty(dr["Renewal"].ToString()))
                {
                    model.Renewal = float.Parse(dr["Renewal"].ToString());
                }
                if (dr.Table.Columns.Contains("Paystate") && dr["Paystate"] != null && !string.IsNullOrEmpty(dr["Paystate"].ToString()))
                {
                    model.Paystate = int.Parse(dr["Paystate"].ToString());
                }
                if (dr.Table.Columns.Contains("PayOrderNo") && dr["PayOrderNo"] != null)
                {
                    model.PayOrderNo = dr["PayOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PayDate") && dr["PayDate"] != null && !string.IsNullOrEmpty(dr["PayDate"].ToString()))
                {
                    // For a datetime column, the value goes through ToString and DateTime.Parse
                    // under the same current culture. The default general format has no fractional
                    // seconds, so milliseconds do not survive the round trip.
                    model.PayDate = DateTime.Parse(dr["PayDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ReturnAmount") && dr["ReturnAmount"] != null && !string.IsNullOrEmpty(dr["ReturnAmount"].ToString()))
                {
                    model.ReturnAmount = decimal.Parse(dr["ReturnAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("ReturnOrderNo") && dr["ReturnOrderNo"] != null)
                {
                    model.ReturnOrderNo = dr["ReturnOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("ReturnDate") && dr["ReturnDate"] != null && !string.IsNullOrEmpty(dr["ReturnDate"].ToString()))
                {
                    model.ReturnDate = DateTime.Parse(dr["ReturnDate"].ToString());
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

                // IsEnabled, inherited from AbsModel, is read as a decimal, so the column must
                // hold numeric text such as 1 or 0.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                // CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks are the base-class audit
                // fields and follow the same text, date and null rules as the fields above.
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
        /// Wraps ToModel for a whole result set, giving one model per row in row order.
        /// </summary>
        public static IList<TerminalRenewal_Info> ToList(DataTable dt)
        {
            // A null or row-less table returns null, not an empty list, so callers must test for
            // null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            var modelList = new List<TerminalRenewal_Info>();
            // If ToModel throws for any row, the exception leaves this method and the partly built
            // list is discarded.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
