/*
 * Builds DeliveriesDetails_Info objects from DataTable rows. Each object holds a goods name,
 * colour, quantity and free text, plus the DeliveriesID string that ties it to a delivery. ToList
 * sends each row through ToModel, which copies only the columns the row's table has. It parses
 * Quantity, IsEnabled and the two dates from their text form and keeps the other columns as
 * strings. The attributes mark the type for data-contract and binary serialization and name the
 * table and columns that ToModel reads.
 */
using System;
using CP.Attribute;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    [Serializable]
    [DataContract]
    [TableName("DeliveriesDetails_Info")]
    public class DeliveriesDetails_Info : AbsModel
    {
        #region 给实体类赋值
        [DataMember]
        [TableColumn("DeliveriesID")]
        public string DeliveriesID { get; set; }
        [DataMember]
        [TableColumn("GoodsName")]
        public string GoodsName { get; set; }
        [DataMember]
        [TableColumn("GoodsColor")]
        public string GoodsColor { get; set; }
        [DataMember]
        [TableColumn("Quantity")]
        public Nullable<decimal> Quantity { get; set; }
        [DataMember]
        [TableColumn("Other")]
        public string Other { get; set; }
        #endregion

        #region 转换实体类
        /// <summary>
        /// 把DataRow转化为实体类型对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static DeliveriesDetails_Info ToModel(DataRow dr)
        {
            // Created before the null check, so a null row produces an instance with all
            // properties unset instead of a null result.
            DeliveriesDetails_Info data = new DeliveriesDetails_Info();
            if (dr != null)
            {
                // A DBNull cell is not null, so string columns that are DB-null come out as empty
                // strings rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    data.ID = dr["ID"].ToString();  
                }
                if (dr.Table.Columns.Contains("DeliveriesID") && dr["DeliveriesID"] != null)
                {
                    data.DeliveriesID = dr["DeliveriesID"].ToString();
                }
                if (dr.Table.Columns.Contains("GoodsName") && dr["GoodsName"] != null)
                {
                    data.GoodsName = dr["GoodsName"].ToString();
                }
                if (dr.Table.Columns.Contains("GoodsColor") && dr["GoodsColor"] != null)
                {
                    data.GoodsColor = dr["GoodsColor"].ToString();
                }
                // A cell holding 3 becomes "3" and then 3m. Non-numeric text throws
                // FormatException, which aborts this row and any ToList call in progress.
                if (dr.Table.Columns.Contains("Quantity") && dr["Quantity"] != null && !string.IsNullOrEmpty(dr["Quantity"].ToString()))
                {
                    data.Quantity = decimal.Parse(dr["Quantity"].ToString());
                }
                if (dr.Table.Columns.Contains("Other") && dr["Other"] != null)
                {
                    data.Other = dr["Other"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    data.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    data.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    data.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    data.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    data.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    data.Remarks = dr["Remarks"].ToString();
                }
            }
            return data;
        }
        /// <summary>
        /// 把DataTable转化为实体类型对象集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<DeliveriesDetails_Info> ToList(DataTable dt)
        {
            // Null or row-less input returns null rather than an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<DeliveriesDetails_Info> ts = new List<DeliveriesDetails_Info>();
            // One entry per row, in table order, so the list's count equals dt.Rows.Count.
            foreach (DataRow dr in dt.Rows)
            {
                //DTO 转换为实体类
                ts.Add(ToModel(dr));
            }
            return ts;
        }
        #endregion
    }
}
