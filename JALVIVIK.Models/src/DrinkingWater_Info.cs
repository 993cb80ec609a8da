/*
 * Builds DrinkingWater_Info objects from DataTable rows. Each holds a merchant reference, a
 * product number and name, cost and discount prices, descriptive text, stock and sales quantities,
 * a delivery fee and up to three picture strings. ToList hands each row to ToModel, which reads
 * only the columns present in the row's table. ToModel parses the five decimal columns from their
 * text and keeps the rest as strings. It also fills ID, CreateBy, CreateDate, ModifyBy,
 * ModifyDate, Remarks and OperatorName, which this class uses but does not declare. The attributes
 * mark the type for serialization and name the table and columns that ToModel reads.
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
    [TableName("DrinkingWater_Info")]
    public class DrinkingWater_Info : AbsModel
    {
        #region 给实体类赋值
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [TableColumn("WaterNo")]
        public string WaterNo { get; set; }
        [DataMember]
        [TableColumn("WaterName")]
        public string WaterName { get; set; }
        /// <summary>
        /// CostPrice and DiscountPrice are independent nullable decimals. No price is derived from
        /// another here.
        /// </summary>
        [DataMember]
        [TableColumn("CostPrice")]
        public Nullable<decimal> CostPrice { get; set; }
        [DataMember]
        [TableColumn("DiscountPrice")]
        public Nullable<decimal> DiscountPrice { get; set; }
        [DataMember]
        [TableColumn("Introduction")]
        public string Introduction { get; set; }
        [DataMember]
        [TableColumn("Nutritive")]
        public string Nutritive { get; set; }
        /// <summary>
        /// Quantity and SalesQuantity are stored as read, and nothing here computes one from the
        /// other.
        /// </summary>
        [DataMember]
        [TableColumn("Quantity")]
        public Nullable<decimal> Quantity { get; set; }
        [DataMember]
        [TableColumn("SalesQuantity")]
        public Nullable<decimal> SalesQuantity { get; set; }
        /// <summary>
        /// Nullable decimal, so a blank fee cell leaves it null rather than 0.
        /// </summary>
        [DataMember]
        [TableColumn("DeliveryFee")]
        public Nullable<decimal> DeliveryFee { get; set; }
        /// <summary>
        /// Pictures live in three separate string columns, and each is mapped on its own when its
        /// column exists.
        /// </summary>
        [DataMember]
        [TableColumn("WaterPic1")]
        public string WaterPic1 { get; set; }
        [DataMember]
        [TableColumn("WaterPic2")]
        public string WaterPic2 { get; set; }
        [DataMember]
        [TableColumn("WaterPic3")]
        public string WaterPic3 { get; set; }
        #endregion

        #region 转换实体类
        /// <summary>
        /// 把DataRow转化为实体类型对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static DrinkingWater_Info ToModel(DataRow dr)
        {
            // Built before the null test, so a null row yields an instance with every property
            // unset rather than a null result.
            DrinkingWater_Info data = new DrinkingWater_Info();
            if (dr != null)
            {
                // The column test lets narrower queries map. A DBNull cell still passes the null
                // test and becomes an empty string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    data.ID = dr["ID"].ToString();  
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    data.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("WaterNo") && dr["WaterNo"] != null)
                {
                    data.WaterNo = dr["WaterNo"].ToString();
                }
                if (dr.Table.Columns.Contains("WaterName") && dr["WaterName"] != null)
                {
                    data.WaterName = dr["WaterName"].ToString();
                }
                // Blank or DBNull cells are skipped, so the property stays null. A cell holding
                // 9.90 gives "9.90" and then 9.90m, and non-numeric text throws FormatException.
                if (dr.Table.Columns.Contains("CostPrice") && dr["CostPrice"] != null && !string.IsNullOrEmpty(dr["CostPrice"].ToString()))
                {
                    data.CostPrice = decimal.Parse(dr["CostPrice"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountPrice") && dr["DiscountPrice"] != null && !string.IsNullOrEmpty(dr["DiscountPrice"].ToString()))
                {
                    data.DiscountPrice = decimal.Parse(dr["DiscountPrice"].ToString());
                }
                if (dr.Table.Columns.Contains("Introduction") && dr["Introduction"] != null)
                {
                    data.Introduction = dr["Introduction"].ToString();
                }
                if (dr.Table.Columns.Contains("Nutritive") && dr["Nutritive"] != null)
                {
                    data.Nutritive = dr["Nutritive"].ToString();
                }
                // Same pattern as the prices. For a cell of 40, Quantity becomes 40m, and
                // SalesQuantity below is handled the same way.
                if (dr.Table.Columns.Contains("Quantity") && dr["Quantity"] != null && !string.IsNullOrEmpty(dr["Quantity"].ToString()))
                {
                    data.Quantity = decimal.Parse(dr["Quantity"].ToString());
                }
                if (dr.Table.Columns.Contains("SalesQuantity") && dr["SalesQuantity"] != null && !string.IsNullOrEmpty(dr["SalesQuantity"].ToString()))
                {
                    data.SalesQuantity = decimal.Parse(dr["SalesQuantity"].ToString());
                }
                if (dr.Table.Columns.Contains("DeliveryFee") && dr["DeliveryFee"] != null && !string.IsNullOrEmpty(dr["DeliveryFee"].ToString()))
                {
                    data.DeliveryFee = decimal.Parse(dr["DeliveryFee"].ToString());
                }
                if (dr.Table.Columns.Contains("WaterPic1") && dr["WaterPic1"] != null)
                {
                    data.WaterPic1 = dr["WaterPic1"].ToString();
                }
                if (dr.Table.Columns.Contains("WaterPic2") && dr["WaterPic2"] != null)
                {
                    data.WaterPic2 = dr["WaterPic2"].ToString();
                }
                if (dr.Table.Columns.Contains("WaterPic3") && dr["WaterPic3"] != null)
                {
                    data.WaterPic3 = dr["WaterPic3"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    data.CreateBy = dr["CreateBy"].ToString();
                }
                // ToString and DateTime.Parse share the current culture. Text that cannot be
                // parsed throws FormatException and aborts the row.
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
                // OperatorName is taken as text when the table has the column, and a DBNull cell
                // gives an empty string.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    data.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return data;
        }
        /// <summary>
        /// 把DataTable转化为实体类型对象集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<DrinkingWater_Info> ToList(DataTable dt)
        {
            // Null or row-less input returns null, not an empty list, so callers must test for
            // null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<DrinkingWater_Info> ts = new List<DrinkingWater_Info>();
            // Each row becomes one entry in table order. A failure in any row stops the loop, and
            // no list is returned.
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
