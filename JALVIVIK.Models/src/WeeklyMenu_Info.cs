/*
 * Turns rows of the WeeklyMenu_Info table into objects that describe a named menu for one merchant
 * over a date range. ToModel copies each column present in a DataRow into the matching property,
 * parsing the two dates, then fills the members inherited from AbsModel. ToList applies ToModel to
 * every row of a DataTable in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALVIVIK.Attribute;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 周菜单(WeeklyMenu_Info)数据模型
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("WeeklyMenu_Info")]
    public class WeeklyMenu_Info : AbsModel
    {
        /// <summary>
        /// Merchant_Info的ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        [DataMember]
        [TableColumn("StartDate")]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        [DataMember]
        [TableColumn("EndDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// 菜单名字
        /// </summary>
        [DataMember]
        [TableColumn("MenuName")]
        public string MenuName { get; set; }


        /// <summary>
        /// 从DataRow中获取数据实体
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>数据实体</returns>
        public static WeeklyMenu_Info ToModel(System.Data.DataRow dr)
        {
            // The instance is created before the null check, so a null row still gives back an
            // instance whose properties are all unset.
            WeeklyMenu_Info entity = new WeeklyMenu_Info();
            if (dr != null)
            {
                // ID is declared in AbsModel and kept as text. A NULL cell yields "" because
                // DBNull.Value converts to an empty string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    entity.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    entity.MerchantID = dr["MerchantID"].ToString();
                }
                // StartDate and EndDate are parsed separately, each only when its text is
                // non-empty, and nothing checks that StartDate falls on or before EndDate. A
                // DateTime cell loses its fractional seconds in the ToString/Parse round trip.
                if (dr.Table.Columns.Contains("StartDate") && dr["StartDate"] != null && dr["StartDate"].ToString() != "")
                {
                    entity.StartDate = DateTime.Parse(dr["StartDate"].ToString());
                }
                if (dr.Table.Columns.Contains("EndDate") && dr["EndDate"] != null && dr["EndDate"].ToString() != "")
                {
                    entity.EndDate = DateTime.Parse(dr["EndDate"].ToString());
                }
                // MenuName is copied as text with no trimming.
                if (dr.Table.Columns.Contains("MenuName") && dr["MenuName"] != null)
                {
                    entity.MenuName = dr["MenuName"].ToString();
                }


                // The audit members inherited from AbsModel come last, using the same checks as
                // the columns above.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "")
                {
                    entity.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    entity.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "")
                {
                    entity.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    entity.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "")
                {
                    entity.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    entity.Remarks = dr["Remarks"].ToString();
                }
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    entity.OperatorName = dr["OperatorName"].ToString();
                }
            }
            // Any Parse failure above throws out of the method before this return.
            return entity;
        }
        /// <summary>
        /// 从DataTable中获取数据实体列表
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns>数据实体列表</returns>
        public static IList<WeeklyMenu_Info> ToList(System.Data.DataTable dt)
        {
            // A null or row-less table gives null rather than an empty list, so callers must check
            // for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            List<WeeklyMenu_Info> list = new List<WeeklyMenu_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Each row yields one entity, in table order. An exception on any row ends ToList
                // without a result.
                list.Add(WeeklyMenu_Info.ToModel(dr));
            }
            return list;
        }
    }
}
