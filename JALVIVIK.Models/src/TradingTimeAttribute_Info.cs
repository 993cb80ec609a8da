/*
 * Maps rows of a System.Data result onto TradingTimeAttribute_Info models and whole tables onto
 * lists of them. Each model holds a merchant ID, a time-attribute number and name, and nullable
 * decimal amounts, Int32 counts, a rate and a subsidy. ToList calls ToModel once per row, in row
 * order. ToModel fills the properties declared here and also ID, IsEnabled, CreateBy, CreateDate,
 * ModifyBy, ModifyDate and Remarks, which are inherited from AbsModel. Columns that the row's
 * table lacks are skipped, so a partial SELECT yields a partly filled model.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 交易时间属性设置Model
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("TradingTimeAttribute_Info")]
    public class TradingTimeAttribute_Info : AbsModel
    {

        #region 属性

        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 时段属性编号
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributesNo")]
        public string TimeAttributesNo { get; set; }

        /// <summary>
        /// 时段属性名称
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeAttributesName")]
        public string TimeAttributesName { get; set; }

        /// <summary>
        /// 开始授权免押金消费额度
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("FirstConsumAmount")]
        public Decimal? FirstConsumAmount { get; set; }

        /// <summary>
        /// 二次授权免押金消费额度
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SecondConsumAmount")]
        public Decimal? SecondConsumAmount { get; set; }

        /// <summary>
        /// 多次免押金消费额度
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MultipleConsumAmount")]
        public Decimal? MultipleConsumAmount { get; set; }

        /// <summary>
        /// 额度限制
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Timelimit")]
        public Decimal? Timelimit { get; set; }

        /// <summary>
        /// 额度次数
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeCount")]
        public Int32? TimeCount { get; set; }

        /// <summary>
        /// 单次额度限制
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SingleTimelimit")]
        public Decimal? SingleTimelimit { get; set; }

        /// <summary>
        /// 单次额度次数
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SingleTimeCount")]
        public Int32? SingleTimeCount { get; set; }

        /// <summary>
        /// 折扣比例
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("DiscountRate")]
        public Int32? DiscountRate { get; set; }

        /// <summary>
        /// 补助金额
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Subsidies")]
        public Decimal? Subsidies { get; set; }

        /// <summary>
        /// 折扣上限
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("DiscountLimited")]
        public Int32? DiscountLimited { get; set; }

        /// <summary>
        /// 对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static TradingTimeAttribute_Info ToModel(System.Data.DataRow dr)
        {
            // The model is created before the null check, so a null row still returns a new
            // instance with every property declared here left null.
            TradingTimeAttribute_Info model = new TradingTimeAttribute_Info();
            if (dr != null)
            {
                // Columns.Contains is tested first because indexing a DataRow by a column name its
                // table lacks throws. A database NULL passes the != null test because DataRow
                // returns DBNull.Value, whose ToString is empty, so string properties such as ID
                // receive "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) { model.ID = dr["ID"].ToString(); }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null) { model.MerchantID = dr["MerchantID"].ToString(); }
                if (dr.Table.Columns.Contains("TimeAttributesNo") && dr["TimeAttributesNo"] != null) { model.TimeAttributesNo = dr["TimeAttributesNo"].ToString(); }
                if (dr.Table.Columns.Contains("TimeAttributesName") && dr["TimeAttributesName"] != null) { model.TimeAttributesName = dr["TimeAttributesName"].ToString(); }
                // Numeric columns add an IsNullOrEmpty test on the text, which skips DBNull and
                // leaves the property null. Other text goes through decimal.Parse under the
                // current culture, so "12.50" becomes 12.50m and non-numeric text throws
                // FormatException.
                if (dr.Table.Columns.Contains("FirstConsumAmount") && dr["FirstConsumAmount"] != null && !string.IsNullOrEmpty(dr["FirstConsumAmount"].ToString())) { model.FirstConsumAmount = decimal.Parse(dr["FirstConsumAmount"].ToString()); }
                if (dr.Table.Columns.Contains("SecondConsumAmount") && dr["SecondConsumAmount"] != null && !string.IsNullOrEmpty(dr["SecondConsumAmount"].ToString())) { model.SecondConsumAmount = decimal.Parse(dr["SecondConsumAmount"].ToString()); }
                if (dr.Table.Columns.Contains("MultipleConsumAmount") && dr["MultipleConsumAmount"] != null && !string.IsNullOrEmpty(dr["MultipleConsumAmount"].ToString())) { model.MultipleConsumAmount = decimal.Parse(dr["MultipleConsumAmount"].ToString()); }
                if (dr.Table.Columns.Contains("Timelimit") && dr["Timelimit"] != null && !string.IsNullOrEmpty(dr["Timelimit"].ToString())) { model.Timelimit = decimal.Parse(dr["Timelimit"].ToString()); }
                // int.Parse accepts only whole-number text: "3" gives 3, while "3.0" throws
                // FormatException and text beyond the Int32 range throws OverflowException.
                if (dr.Table.Columns.Contains("TimeCount") && dr["TimeCount"] != null && !string.IsNullOrEmpty(dr["TimeCount"].ToString())) { model.TimeCount = int.Parse(dr["TimeCount"].ToString()); }
                if (dr.Table.Columns.Contains("SingleTimelimit") && dr["SingleTimelimit"] != null && !string.IsNullOrEmpty(dr["SingleTimelimit"].ToString())) { model.SingleTimelimit = decimal.Parse(dr["SingleTimelimit"].ToString()); }
                if (dr.Table.Columns.Contains("SingleTimeCount") && dr["SingleTimeCount"] != null && !string.IsNullOrEmpty(dr["SingleTimeCount"].ToString())) { model.SingleTimeCount = int.Parse(dr["SingleTimeCount"].ToString()); }
                // DiscountRate is read with int.Parse like the counts, so its cell must format as
                // a whole number.
                if (dr.Table.Columns.Contains("DiscountRate") && dr["DiscountRate"] != null && !string.IsNullOrEmpty(dr["DiscountRate"].ToString())) { model.DiscountRate = int.Parse(dr["DiscountRate"].ToString()); }
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString())) { model.Subsidies = decimal.Parse(dr["Subsidies"].ToString()); }
                if (dr.Table.Columns.Contains("DiscountLimited") && dr["DiscountLimited"] != null && !string.IsNullOrEmpty(dr["DiscountLimited"].ToString())) { model.DiscountLimited = int.Parse(dr["DiscountLimited"].ToString()); }
                // IsEnabled is read with decimal.Parse rather than int.Parse, so text such as
                // "1.0" is accepted here but would be rejected for the Int32 columns above.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString())) { model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString()); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) { model.CreateBy = dr["CreateBy"].ToString(); }
                // The cell is formatted to text and read back with DateTime.Parse under the
                // current culture, and text that culture cannot read throws FormatException.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString())) { model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString()); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) { model.ModifyBy = dr["ModifyBy"].ToString(); }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString())) { model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString()); }
                // Remarks, like the other string columns, gets no IsNullOrEmpty test, so an empty
                // or NULL cell is stored as an empty string.
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) { model.Remarks = dr["Remarks"].ToString(); }
            }
            // If any Parse above throws, the exception propagates and no partly filled model is
            // returned.
            return model;
        }

        /// <summary>
        /// 对象转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<TradingTimeAttribute_Info> ToList(System.Data.DataTable dt)
        {
            // Returns null rather than an empty list when the table is null or has no rows, so
            // callers must test for null before enumerating.
            if (dt == null || dt.Rows.Count == 0) { return null; }
            IList<TradingTimeAttribute_Info> modelList = new List<TradingTimeAttribute_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Rows are mapped in table order, and a cell that fails to parse in any row stops
                // the loop, so no list is returned in that case.
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
        #endregion

    }
}
