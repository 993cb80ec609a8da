/*
 * Maps rows of the FoodGrounding_Info table, which tie a FoodID to a CookingChef text and a
 * GroundingDate, onto objects of this class. ToModel copies only the columns a DataRow has, plus
 * the audit fields inherited from AbsModel, and ToList runs it over a whole DataTable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// FoodGrounding_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("FoodGrounding_Info")]
    public class FoodGrounding_Info : AbsModel
    {
        /// <summary>
        /// The ForeignKey attribute names the Food_Info columns FoodNo and FoodName, which match
        /// the two undecorated properties below. Without DataMember, those two are not part of the
        /// DataContract.
        /// </summary>
        [DataMember]
        [TableColumn("FoodID")]
        [ForeignKey("Food_Info","FoodNo,FoodName","ID","left join","fft")]
        /// <summary>
        /// 供应餐品
        /// </summary>
        public string FoodID { get; set; }
        /// <summary>
        /// 供应餐品
        /// </summary>
        public string FoodNo
        {
            get;
            set;
        }
        /// <summary>
        /// 供应餐品
        /// </summary>
        public string FoodName
        {
            get;
            set;
        }
        [DataMember]
        [TableColumn("CookingChef")]
        /// <summary>
        /// 厨师
        /// </summary>
        public string CookingChef { get; set; }
        /// <summary>
        /// Nullable: a missing or NULL column leaves it null.
        /// </summary>
        [DataMember]
        [TableColumn("GroundingDate")]
        /// <summary>
        /// 上架日期
        /// </summary>
        public DateTime? GroundingDate { get; set; }

        /// <summary>
        /// 转换为实体
        /// </summary>
        /// <param name="dr"></param>
        public static FoodGrounding_Info ToModel(DataRow dr)
        {
            // Built before dr is checked, so a null row still yields an instance with default
            // properties.
            FoodGrounding_Info t = new FoodGrounding_Info ();
            if (dr != null)
            { 
                // Columns.Contains guards every read, since indexing a missing column throws. A
                // database NULL comes as DBNull.Value, which passes the null test and gives an
                // empty string for text fields such as FoodID.
                if (dr.Table.Columns.Contains("ID") && dr["ID"]!=null)
                { 
                    t.ID=dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodID") && dr["FoodID"]!=null)
                { 
                    t.FoodID = dr["FoodID"].ToString();
                }
                if (dr.Table.Columns.Contains("CookingChef") && dr["CookingChef"]!=null)
                { 
                    t.CookingChef = dr["CookingChef"].ToString();
                }
                // The empty-text test keeps DBNull away from DateTime.Parse, which would throw on
                // an empty string. A filled date round-trips through ToString and Parse in the
                // current culture.
                if (dr.Table.Columns.Contains("GroundingDate") && dr["GroundingDate"]!=null && !string.IsNullOrEmpty(dr["GroundingDate"].ToString()))
                {
                    t.GroundingDate = DateTime.Parse(dr["GroundingDate"].ToString());

                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    // IsEnabled is an AbsModel field, parsed as decimal.
                    t.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());

                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"]!=null)
                { 
                    t.CreateBy = dr["CreateBy"].ToString();
                }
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
        public static IList<FoodGrounding_Info> ToList(DataTable dt)
        {
            // Null or empty input returns null, not an empty list.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            IList<FoodGrounding_Info> list = new List<FoodGrounding_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // A FormatException from any row escapes here, and the list built so far is
                // discarded.
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
