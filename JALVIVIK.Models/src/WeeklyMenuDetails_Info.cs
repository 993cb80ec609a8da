/*
 * Turns rows of the WeeklyMenuDetails_Info table into objects that tie one dish entry to a weekly
 * menu through WeeklyMenuID, a date and a meal type. ToModel copies every present column into its
 * property, parsing the date and meal type, and then fills the members inherited from AbsModel.
 * ToList does this for each row of a DataTable in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALVIVIK.Attribute;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 周菜单详情(WeeklyMenuDetails_Info)数据模型
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("WeeklyMenuDetails_Info")]
    public class WeeklyMenuDetails_Info : AbsModel
    {
        /// <summary>
        /// WeeklyMenu_Info的ID
        /// </summary>
        [DataMember]
        [TableColumn("WeeklyMenuID")]
        public string WeeklyMenuID { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        [DataMember]
        [TableColumn("MenuDate")]
        public DateTime? MenuDate { get; set; }

        /// <summary>
        /// 类型1早餐2午餐3晚餐
        /// </summary>
        [DataMember]
        [TableColumn("MealType")]
        public int? MealType { get; set; }

        /// <summary>
        /// 菜品信息
        /// </summary>
        [DataMember]
        [TableColumn("Dishes")]
        public string Dishes { get; set; }


        /// <summary>
        /// 从DataRow中获取数据实体
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>数据实体</returns>
        public static WeeklyMenuDetails_Info ToModel(System.Data.DataRow dr)
        {
            // The instance is created first, so a null row returns an instance with every property
            // unset.
            WeeklyMenuDetails_Info entity = new WeeklyMenuDetails_Info();
            if (dr != null)
            {
                // ID comes from AbsModel. Like the other text columns, a database NULL here
                // becomes "" rather than null, since DBNull.Value.ToString() is empty.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    entity.ID = dr["ID"].ToString();
                }
                // WeeklyMenuID is copied as text. No check is made that a matching menu exists or
                // that MenuDate falls inside that menu's date range.
                if (dr.Table.Columns.Contains("WeeklyMenuID") && dr["WeeklyMenuID"] != null)
                {
                    entity.WeeklyMenuID = dr["WeeklyMenuID"].ToString();
                }
                if (dr.Table.Columns.Contains("MenuDate") && dr["MenuDate"] != null && dr["MenuDate"].ToString() != "")
                {
                    entity.MenuDate = DateTime.Parse(dr["MenuDate"].ToString());
                }
                // MealType is parsed with int.Parse and no range check, so any integer is
                // accepted, not only 1, 2 or 3. An empty cell leaves it null, and text such as
                // "2.0" throws.
                if (dr.Table.Columns.Contains("MealType") && dr["MealType"] != null && dr["MealType"].ToString() != "")
                {
                    entity.MealType = int.Parse(dr["MealType"].ToString());
                }
                // Dishes is copied as one text value, with no splitting or validation.
                if (dr.Table.Columns.Contains("Dishes") && dr["Dishes"] != null)
                {
                    entity.Dishes = dr["Dishes"].ToString();
                }


                // The inherited audit members follow, read with the same existence, null and
                // empty-text checks as the columns above.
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
            // The instance is returned whether or not any column matched.
            return entity;
        }
        /// <summary>
        /// 从DataTable中获取数据实体列表
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns>数据实体列表</returns>
        public static IList<WeeklyMenuDetails_Info> ToList(System.Data.DataTable dt)
        {
            // Empty or null input gives null, not an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            List<WeeklyMenuDetails_Info> list = new List<WeeklyMenuDetails_Info>();
            // Rows are mapped in order. A Parse failure in any row aborts the whole list.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                list.Add(WeeklyMenuDetails_Info.ToModel(dr));
            }
            return list;
        }
    }
}
