/*
 * Holds one line of a meal order: which order and food it belongs to, copies and price, a food
 * code, its pick-up state and times, and the refund copies, amount, number and time. ToModel
 * copies each column the row's table provides into the matching property, and ToList applies it to
 * every row of a DataTable. IsTakeMealsText derives a display label from IsTakeMeals on every read
 * and stores nothing, so it reflects the current state value.
 */
using System;
using JALVIVIK.Attribute;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 订餐明细
    /// </summary>
    [DataContract]
    [Serializable]
    [TableName("OrderFoodList_Info")]
    public class OrderFoodList_Info : AbsModel
    {	       
        /// <summary>
        /// 订餐打卡标识
        /// </summary>
        [DataMember]
        [TableColumn("OrderingMealsID")]
        public string OrderingMealsID { get; set; }

        /// <summary>
        /// 餐食标识
        /// </summary>
        [DataMember]
        [TableColumn("FoodID")]
        public string FoodID { get; set; }

        /// <summary>
        /// 份数
        /// </summary>
        [DataMember]
        [TableColumn("Copies")]
        public decimal? Copies { get; set; }

        /// <summary>
        /// 餐食价格
        /// </summary>
        [DataMember]
        [TableColumn("FoodPrice")]
        public decimal? FoodPrice { get; set; }

        /// <summary>
        /// 食物码
        /// </summary>
        [DataMember]
        [TableColumn("FoodNo")]
        public string FoodNo { get; set; }

        /// <summary>
        /// 是否取餐 0未取餐 1已取餐  2取消订餐
        /// </summary>
        [DataMember]
        [TableColumn("IsTakeMeals")]
        public int IsTakeMeals { get; set; }

        /// <summary>
        /// 取餐描述
        /// </summary>
        public string IsTakeMealsText
        {
            // The label is computed, not mapped. It has no DataMember or TableColumn attribute, so
            // it is not tagged as a column and is left out of data-contract serialization.
            get
            {
              // Only 1 and 2 have their own labels. Every other value, including the default 0 and
              // unexpected ones such as 3 or -1, reads as "未取餐"; for example, IsTakeMeals = 2
              // gives "取消订餐".
              return  IsTakeMeals==1?"已取餐": IsTakeMeals == 2 ?"取消订餐" : "未取餐";
            }
        }

        /// <summary>
        /// 取餐时间
        /// </summary>
        [DataMember]
        [TableColumn("TakeMealsTime")]
        public DateTime? TakeMealsTime { get; set; }

        /// <summary>
        /// 取消订餐时间
        /// </summary>
        [DataMember]
        [TableColumn("CancelTime")]
        public DateTime? CancelTime { get; set; }

        /// <summary>
        /// 是否退款 1已退款
        /// </summary>
        [DataMember]
        [TableColumn("IsRefund")]
        public int? IsRefund { get; set; }

        /// <summary>
        /// 退款份数
        /// </summary>
        [DataMember]
        [TableColumn("RefundCopies")]
        public decimal? RefundCopies { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember]
        [TableColumn("RefundAmount")]
        public decimal? RefundAmount { get; set; }

        /// <summary>
        /// 退款订单编号
        /// </summary>
        [DataMember]
        [TableColumn("RefundOrderNo")]
        public string RefundOrderNo { get; set; }

        /// <summary>
        /// 退款时间
        /// </summary>
        [DataMember]
        [TableColumn("RefundTime")]
        public DateTime? RefundTime { get; set; }
		
		
        /// <summary>
        ///  DataRow转换成实体
        /// </summary>
        public static OrderFoodList_Info ToModel(DataRow dr)
        {
           
            // A null row yields a line with IsTakeMeals 0, so its label reads as not yet picked
            // up.
            OrderFoodList_Info model = new OrderFoodList_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderingMealsID") && dr["OrderingMealsID"] != null)
                {
                    model.OrderingMealsID = dr["OrderingMealsID"].ToString();
                }

                if (dr.Table.Columns.Contains("FoodID") && dr["FoodID"] != null)
                {
                    model.FoodID = dr["FoodID"].ToString();
                }
                // Copies and FoodPrice are decimals parsed from text, so fractions such as "1.5"
                // are accepted. Empty text from a NULL column leaves them null.
                if (dr.Table.Columns.Contains("Copies") && dr["Copies"] != null && !string.IsNullOrEmpty(dr["Copies"].ToString()))
                {
                    model.Copies = decimal.Parse(dr["Copies"].ToString());
                }

                if (dr.Table.Columns.Contains("FoodPrice") && dr["FoodPrice"] != null && !string.IsNullOrEmpty(dr["FoodPrice"].ToString()))
                {
                    model.FoodPrice = decimal.Parse(dr["FoodPrice"].ToString());
                }

                if (dr.Table.Columns.Contains("FoodNo") && dr["FoodNo"] != null)
                {
                    model.FoodNo = dr["FoodNo"].ToString();
                }
                // IsTakeMeals is a non-nullable int, so when the column is missing or NULL it
                // stays 0 rather than null. That result cannot be told apart from a stored 0.
                if (dr.Table.Columns.Contains("IsTakeMeals") && dr["IsTakeMeals"] != null && !string.IsNullOrEmpty(dr["IsTakeMeals"].ToString()))
                {
                    model.IsTakeMeals = int.Parse(dr["IsTakeMeals"].ToString());
                }
                // Pick-up and cancellation times are parsed only from non-empty text, using the
                // current culture, and otherwise stay null.
                if (dr.Table.Columns.Contains("TakeMealsTime") && dr["TakeMealsTime"] != null && !string.IsNullOrEmpty(dr["TakeMealsTime"].ToString()))
                {
                    model.TakeMealsTime = DateTime.Parse(dr["TakeMealsTime"].ToString());
                }
                if (dr.Table.Columns.Contains("CancelTime") && dr["CancelTime"] != null && !string.IsNullOrEmpty(dr["CancelTime"].ToString()))
                {
                    model.CancelTime = DateTime.Parse(dr["CancelTime"].ToString());
                }
                // IsRefund stays null for NULL, while non-integer text makes int.Parse throw and
                // ends the conversion of this row.
                if (dr.Table.Columns.Contains("IsRefund") && dr["IsRefund"] != null && !string.IsNullOrEmpty(dr["IsRefund"].ToString()))
                {
                    model.IsRefund = int.Parse(dr["IsRefund"].ToString());
                }
                // RefundCopies and RefundAmount are parsed independently of IsRefund and of each
                // other, so each keeps whatever the row stores, or null when empty.
                if (dr.Table.Columns.Contains("RefundCopies") && dr["RefundCopies"] != null && !string.IsNullOrEmpty(dr["RefundCopies"].ToString()))
                {
                    model.RefundCopies = decimal.Parse(dr["RefundCopies"].ToString());
                }

                if (dr.Table.Columns.Contains("RefundAmount") && dr["RefundAmount"] != null && !string.IsNullOrEmpty(dr["RefundAmount"].ToString()))
                {
                    model.RefundAmount = decimal.Parse(dr["RefundAmount"].ToString());
                }

                // RefundOrderNo, like the other text columns, becomes an empty string when the
                // column is NULL.
                if (dr.Table.Columns.Contains("RefundOrderNo") && dr["RefundOrderNo"] != null)
                {
                    model.RefundOrderNo = dr["RefundOrderNo"].ToString();
                }
                if (dr.Table.Columns.Contains("RefundTime") && dr["RefundTime"] != null && !string.IsNullOrEmpty(dr["RefundTime"].ToString()))
                {
                    model.RefundTime = DateTime.Parse(dr["RefundTime"].ToString());
                }

                // IsEnabled is a decimal and is parsed only from non-empty text, the same as in
                // the other models.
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
        ///  DataTable转换成List
        /// </summary>
        public static IList<OrderFoodList_Info> ToList(DataTable dt)
        {
            // An empty or null table returns null, never an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<OrderFoodList_Info> modelList = new List<OrderFoodList_Info>();
            // One line is built per row, in the table's row order.
            foreach (DataRow dr in dt.Rows)
            {
                OrderFoodList_Info model = ToModel(dr);
                modelList.Add(model);
            }
            return modelList;
        }
    }
}
