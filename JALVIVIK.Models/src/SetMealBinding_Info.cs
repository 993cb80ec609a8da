/*
 * Represents a link between two ordering-meal identifiers together with a meal type. ToModel
 * copies the columns present in a DataRow into a fresh instance, and ToList runs ToModel over each
 * row of a DataTable in order. The two identifiers are copied as text, MealType is parsed as an
 * integer, and ID, IsEnabled and the audit fields come from the base AbsModel.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 套餐绑定表
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("SetMealBinding_Info")]
    public class SetMealBinding_Info : AbsModel
    {
        /// <summary>
        /// Both identifier columns are kept as strings and are copied as text without any check
        /// that they refer to existing rows.
        /// </summary>
        [DataMember]
        [TableColumn("OrderingMealsSetID")]
        public string OrderingMealsSetID { get; set; }
        
        [DataMember]
        [TableColumn("OrderingMealID")]
        public string OrderingMealID { get; set; }
        
        /// <summary>
        /// MealType is a nullable int, so a NULL or a missing column leaves it null rather than 0.
        /// </summary>
        [DataMember]
        [TableColumn("MealType")]
        public int? MealType { get; set; }

        /// <summary>
        /// 返回对象转换
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static SetMealBinding_Info ToModel(System.Data.DataRow dr)
        {
            // A null row still yields a new instance with every property at its default.
            SetMealBinding_Info model = new SetMealBinding_Info();
            if (dr != null)
            {
                // Because DBNull.Value is not null, a NULL identifier passes this test and is
                // stored as "".
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderingMealsSetID") && dr["OrderingMealsSetID"] != null)
                {
                    model.OrderingMealsSetID = dr["OrderingMealsSetID"].ToString();
                }
                if (dr.Table.Columns.Contains("OrderingMealID") && dr["OrderingMealID"] != null)
                {
                    model.OrderingMealID = dr["OrderingMealID"].ToString();
                }
                // int.Parse accepts only whole-number text: "2" gives 2, while "2.0" or text
                // beyond the Int32 range throws and aborts the conversion.
                if (dr.Table.Columns.Contains("MealType") && dr["MealType"] != null && !String.IsNullOrEmpty(dr["MealType"].ToString()))
                {
                    model.MealType = int.Parse(dr["MealType"].ToString());
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !String.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // The date goes through ToString and then DateTime.Parse in the current culture,
                // which drops any fractional seconds.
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
            }
            return model;
        }

        /// <summary>
        /// 返回列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<SetMealBinding_Info> ToList(System.Data.DataTable dt)
        {
            // Callers receive null, not an empty list, when the table is null or has no rows.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<SetMealBinding_Info> list = new List<SetMealBinding_Info>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A parse failure in any row propagates out of the loop, so no partial list is
                // returned.
                list.Add(ToModel(dt.Rows[i]));
            }
            return list;
        }
    }
}
