/*
 * Reads ordering settings for a merchant from ADO.NET results into OrderingParameterSet_Info
 * objects: payment method, deduction priority, and the ordering and meal pick-up time windows.
 * ToList sends each DataTable row through ToModel, which copies only the columns present and
 * parses the numeric and time columns. Base-class audit columns are read the same way, and
 * OperatorName is read as well.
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
    /// 订餐模块-订餐参数设置信息表 
    /// </summary>
    [DataContract]
    [TableName("OrderingParameterSet_Info")]
    [Serializable]
    public class OrderingParameterSet_Info : JALVIVIK.Models.AbsModel
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public OrderingParameterSet_Info()
        { }
        #endregion

        #region 实体
        #region 实体成员
        #region MerchantID
        /// <summary>
        /// 商家ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        #endregion

        #region ChargingType
        /// <summary>
        /// 消费方式 1.自行缴费 2.账户金额
        /// </summary>
        [DataMember]
        [TableColumn("ChargingType")]
        public int? ChargingType { get; set; }
        #endregion

        #region DeductionPriority
        /// <summary>
        /// 扣款优先级 1.赠款优先 2.补贴优先
        /// </summary>
        [DataMember]
        [TableColumn("DeductionPriority")]
        public int? DeductionPriority { get; set; }
        #endregion

        #region OrderingStartTime
        /// <summary>
        /// 订餐开始时间
        /// </summary>
        [DataMember]
        [TableColumn("OrderingStartTime")]
        public DateTime? OrderingStartTime { get; set; }
        #endregion

        #region OrderingEndTime
        /// <summary>
        /// 订餐结束时间
        /// </summary>
        [DataMember]
        [TableColumn("OrderingEndTime")]
        public DateTime? OrderingEndTime { get; set; }
        #endregion

        #region MealPickUpStartTime
        /// <summary>
        /// 取餐开始时间
        /// </summary>
        [DataMember]
        [TableColumn("MealPickUpStartTime")]
        public DateTime? MealPickUpStartTime { get; set; }
        #endregion

        #region MealPickUpEndTime
        /// <summary>
        /// 取餐结束时间
        /// </summary>
        [DataMember]
        [TableColumn("MealPickUpEndTime")]
        public DateTime? MealPickUpEndTime { get; set; }
        #endregion

        #region ReservedFieldsFri
        /// <summary>
        /// Free text mapped to the ReservedFieldsFri column; a database NULL becomes an empty
        /// string, while a missing column leaves it null.
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }
        #endregion

        #region ReservedFieldsSec
        /// <summary>
        /// Free text mapped to the ReservedFieldsSec column, read with the same rule as
        /// ReservedFieldsFri.
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        #endregion

        #region ReservedFieldsThri
        /// <summary>
        /// Free text mapped to the ReservedFieldsThri column, read with the same rule as the other
        /// reserved fields.
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }
        #endregion

        #endregion
        #endregion

        #region 方法

        /// <summary>
        /// 表转换实体
        /// </summary>
        /// <param name="dr">表信息</param>
        /// <returns></returns>
        public static OrderingParameterSet_Info ToModel(DataRow dr)
        {
            // A model is returned even for a null row, with every setting left null.
            OrderingParameterSet_Info model = new OrderingParameterSet_Info();
            if (dr != null)
            {
                #region 转换
                // Text columns only test that the column exists and the value is not null. DBNull
                // passes that test, so a database NULL is stored as an empty string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                { model.ID = dr["ID"].ToString(); }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                { model.MerchantID = dr["MerchantID"].ToString(); }
                // ChargingType and DeductionPriority keep any integer; nothing restricts them to
                // the codes 1 and 2 named in their comments. A NULL, seen as empty text, leaves
                // them null.
                if (dr.Table.Columns.Contains("ChargingType") && dr["ChargingType"] != null && !string.IsNullOrEmpty(dr["ChargingType"].ToString()))
                { model.ChargingType = Int32.Parse(dr["ChargingType"].ToString()); }
                if (dr.Table.Columns.Contains("DeductionPriority") && dr["DeductionPriority"] != null && !string.IsNullOrEmpty(dr["DeductionPriority"].ToString()))
                { model.DeductionPriority = Int32.Parse(dr["DeductionPriority"].ToString()); }
                // The four time columns are parsed separately, and nothing checks that a start
                // time comes before its end time or that both ends of a window are present.
                if (dr.Table.Columns.Contains("OrderingStartTime") && dr["OrderingStartTime"] != null && !string.IsNullOrEmpty(dr["OrderingStartTime"].ToString()))
                { model.OrderingStartTime = DateTime.Parse(dr["OrderingStartTime"].ToString()); }
                if (dr.Table.Columns.Contains("OrderingEndTime") && dr["OrderingEndTime"] != null && !string.IsNullOrEmpty(dr["OrderingEndTime"].ToString()))
                { model.OrderingEndTime = DateTime.Parse(dr["OrderingEndTime"].ToString()); }
                if (dr.Table.Columns.Contains("MealPickUpStartTime") && dr["MealPickUpStartTime"] != null && !string.IsNullOrEmpty(dr["MealPickUpStartTime"].ToString()))
                { model.MealPickUpStartTime = DateTime.Parse(dr["MealPickUpStartTime"].ToString()); }
                if (dr.Table.Columns.Contains("MealPickUpEndTime") && dr["MealPickUpEndTime"] != null && !string.IsNullOrEmpty(dr["MealPickUpEndTime"].ToString()))
                { model.MealPickUpEndTime = DateTime.Parse(dr["MealPickUpEndTime"].ToString()); }
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                { model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString(); }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                { model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString(); }
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
                { model.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString(); }
                // IsEnabled is parsed with decimal.Parse, so "1" becomes 1m. Unreadable text
                // throws and aborts the conversion.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                { model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString()); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                { model.CreateBy = dr["CreateBy"].ToString(); }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                { model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString()); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                { model.ModifyBy = dr["ModifyBy"].ToString(); }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                { model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString()); }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                { model.Remarks = dr["Remarks"].ToString(); }
                // OperatorName is copied under the same existence-and-not-null rule as the other
                // text columns.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                { model.OperatorName = dr["OperatorName"].ToString(); }
                #endregion
            }
            return model;
        }

        /// <summary>
        /// 表转换实体
        /// </summary>
        /// <param name="dt">表信息</param>
        /// <returns></returns>
        public static IList<OrderingParameterSet_Info> ToList(DataTable dt)
        {
            // Like the order reader, this returns null for a null or empty table, not an empty
            // list.
            if (null == dt || dt.Rows.Count == 0)
            { return null; }
            else
            {
                List<OrderingParameterSet_Info> modelList = new List<OrderingParameterSet_Info>();
                // Rows are converted in table order, so the list matches the query's ordering one
                // to one.
                foreach (DataRow dr in dt.Rows)
                {
                    // An exception from any row's parsing ends the loop and returns no list at
                    // all.
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }
        #endregion
    }
}
