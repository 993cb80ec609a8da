/*
 * Maps data rows onto TradingTime_Info models and whole tables onto lists of them. Each model
 * holds a merchant ID, a time number and name, an Int32 OutTimeIsConsum value and a decimal
 * Amount, plus ID, IsEnabled and the create, modify and Remarks fields inherited from AbsModel.
 * ToList sends each row of a DataTable through ToModel in order, and ToModel reads only the
 * columns the row's table actually has.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 交易时间设置Model
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("TradingTime_Info")]
    public class TradingTime_Info : AbsModel
    {

        #region 属性

        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 交易时间编号
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeNo")]
        public string TimeNo { get; set; }

        /// <summary>
        /// 交易时间名称
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TimeName")]
        public string TimeName { get; set; }

        /// <summary>
        /// 是否为超时项目消费
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("OutTimeIsConsum")]
        public Int32? OutTimeIsConsum { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Amount")]
        public Decimal? Amount { get; set; }
        /// <summary>
        /// 对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static TradingTime_Info ToModel(System.Data.DataRow dr)
        {
            // A null row yields a new model with every property declared here left null.
            TradingTime_Info model = new TradingTime_Info();
            if (dr != null)
            {
                // DBNull cells pass the != null test and become empty strings for ID, MerchantID,
                // TimeNo and TimeName, because DBNull.Value.ToString() is empty.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) { model.ID = dr["ID"].ToString(); }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null) { model.MerchantID = dr["MerchantID"].ToString(); }
                if (dr.Table.Columns.Contains("TimeNo") && dr["TimeNo"] != null) { model.TimeNo = dr["TimeNo"].ToString(); }
                if (dr.Table.Columns.Contains("TimeName") && dr["TimeName"] != null) { model.TimeName = dr["TimeName"].ToString(); }
                // OutTimeIsConsum uses int.Parse, so "1" gives 1, but "1.0" or non-numeric text
                // throws FormatException. An empty or NULL cell leaves it null.
                if (dr.Table.Columns.Contains("OutTimeIsConsum") && dr["OutTimeIsConsum"] != null && !string.IsNullOrEmpty(dr["OutTimeIsConsum"].ToString())) { model.OutTimeIsConsum = int.Parse(dr["OutTimeIsConsum"].ToString()); }
                // Amount uses decimal.Parse under the current culture. For example, "25.5" becomes
                // 25.5m where the period is the decimal separator.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString())) { model.Amount = decimal.Parse(dr["Amount"].ToString()); }
                // IsEnabled is parsed as a decimal, unlike the Int32 OutTimeIsConsum, so "1.00" is
                // accepted here.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString())) { model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString()); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) { model.CreateBy = dr["CreateBy"].ToString(); }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString())) { model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString()); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) { model.ModifyBy = dr["ModifyBy"].ToString(); }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString())) { model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString()); }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) { model.Remarks = dr["Remarks"].ToString(); }
            }
            return model;
        }

        /// <summary>
        /// 对象转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<TradingTime_Info> ToList(System.Data.DataTable dt)
        {
            // Null or row-less input returns null, not an empty list.
            if (dt == null || dt.Rows.Count == 0) { return null; }
            IList<TradingTime_Info> modelList = new List<TradingTime_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // A parse failure in any row propagates and discards the rows already mapped.
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
        #endregion

    }
}
