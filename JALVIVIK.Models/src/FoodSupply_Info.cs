/*
 * Maps rows of the FoodSupply_Info table, which pair a FoodID with a MealType number and three
 * reserved text columns. The ForeignKey on FoodID names the FoodNo and FoodName columns of
 * Food_Info. Two properties with those names are included in the DataContract but carry no
 * TableColumn attribute. ToModel copies whichever table columns a DataRow has, and ToList repeats
 * that for each row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// FoodSupply_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("FoodSupply_Info")]
    public class FoodSupply_Info : AbsModel
    {
        /// <summary>
        /// The two column names listed in this attribute match the FoodNo and FoodName properties
        /// that follow.
        /// </summary>
        [DataMember]
        [TableColumn("FoodID")]
        [ForeignKey("Food_Info","FoodNo,FoodName","ID","left join","ff")]
        /// <summary>
        /// 供应餐品
        /// </summary>
        public string FoodID { get; set; }
        /// <summary>
        /// No TableColumn attribute maps this property, yet DataMember still includes it when the
        /// object is serialized.
        /// </summary>
        [DataMember]
        public string FoodNo
        {
            get;
            set;
        }
        [DataMember]
        public string FoodName
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable int: ToModel leaves it null when the column is absent or NULL, and throws on
        /// text that is not a whole number.
        /// </summary>
        [DataMember]
        [TableColumn("MealType")]
        /// <summary>
        /// 适应时段
        /// </summary>
        public int? MealType { get; set; }
        /// <summary>
        /// The three reserved columns are copied as plain text, so a DBNull value becomes an empty
        /// string.
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        /// <summary>
        /// 预留字段1
        /// </summary>
        public string ReservedFieldsFri { get; set; }
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        /// <summary>
        /// 预留字段2
        /// </summary>
        public string ReservedFieldsSec { get; set; }
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        /// <summary>
        /// 预留字段3
        /// </summary>
        public string ReservedFieldsThri { get; set; }

        /// <summary>
        /// 转换为实体
        /// </summary>
        /// <param name="dr"></param>
        public static FoodSupply_Info ToModel(DataRow dr)
        {
            // Instantiated first so that a null dr returns an object with default properties.
            FoodSupply_Info t = new FoodSupply_Info ();
            if (dr != null)
            { 
                // Each read is guarded by Columns.Contains, since indexing an absent column
                // throws. The null comparison lets DBNull.Value through, and it converts to an
                // empty string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"]!=null)
                { 
                    t.ID=dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodID") && dr["FoodID"]!=null)
                { 
                    t.FoodID = dr["FoodID"].ToString();
                }
                // Example: MealType 3 reads as "3" and becomes 3. DBNull reads as "" and is
                // skipped, so int.Parse never sees empty text.
                if (dr.Table.Columns.Contains("MealType") && dr["MealType"]!=null && !string.IsNullOrEmpty(dr["MealType"].ToString()))
                {
                    t.MealType = int.Parse(dr["MealType"].ToString());

                }
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"]!=null)
                { 
                    t.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"]!=null)
                { 
                    t.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"]!=null)
                { 
                    t.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }
                // IsEnabled is inherited and parsed as decimal.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    t.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());

                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"]!=null)
                { 
                    t.CreateBy = dr["CreateBy"].ToString();
                }
                // Dates round-trip through ToString and DateTime.Parse under the current culture.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"]!=null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    t.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());

                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"]!=null)
                { 
                    t.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"]!=null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    t.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());

                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"]!=null)
                { 
                    t.Remarks = dr["Remarks"].ToString();
                }
            }
            return t;
        }

        /// <summary>
        /// 产生一组新的实体
        /// </summary>
        /// <param name="dt"></param>
        public static IList<FoodSupply_Info> ToList(DataTable dt)
        {
            // A null or empty table yields null, not an empty list.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            IList<FoodSupply_Info> list = new List<FoodSupply_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // Rows are converted in table order, and any parse exception ends the whole call.
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
