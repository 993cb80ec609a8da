/*
 * Maps rows of the FoodScore_Info table, which tie a MemberID and a FoodGroundingID to a
 * satisfaction number, an evaluation text and three picture values. Every property here is a table
 * column with DataMember, and no ForeignKey join is declared. ToModel therefore reads only this
 * table's columns plus the audit fields inherited from AbsModel. ToList converts a whole DataTable
 * row by row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// FoodScore_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("FoodScore_Info")]
    public class FoodScore_Info : AbsModel
    {
        /// <summary>
        /// Plain text key with no join declared on it, so no member details are loaded with a
        /// score.
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        /// <summary>
        /// 会员
        /// </summary>
        public string MemberID { get; set; }
        [DataMember]
        [TableColumn("FoodGroundingID")]
        /// <summary>
        /// 供应餐品
        /// </summary>
        public string FoodGroundingID { get; set; }
        /// <summary>
        /// Nullable int filled through int.Parse. DBNull or a missing column leaves it null, while
        /// text that is not a whole number, such as "4.5", throws a FormatException.
        /// </summary>
        [DataMember]
        [TableColumn("Satisfaction")]
        /// <summary>
        /// 满意度
        /// </summary>
        public int? Satisfaction { get; set; }
        [DataMember]
        [TableColumn("DishEvaluation")]
        /// <summary>
        /// 菜品评价
        /// </summary>
        public string DishEvaluation { get; set; }
        /// <summary>
        /// The three picture values are separate columns rather than a collection. ToModel copies
        /// each one independently, so an unused slot holding DBNull becomes an empty string.
        /// </summary>
        [DataMember]
        [TableColumn("UploadPic1")]
        /// <summary>
        /// 上传照片1
        /// </summary>
        public string UploadPic1 { get; set; }
        [DataMember]
        [TableColumn("UploadPic2")]
        /// <summary>
        /// 上传照片2
        /// </summary>
        public string UploadPic2 { get; set; }
        [DataMember]
        [TableColumn("UploadPic3")]
        /// <summary>
        /// 上传照片3
        /// </summary>
        public string UploadPic3 { get; set; }

        /// <summary>
        /// 转换为实体
        /// </summary>
        /// <param name="dr"></param>
        public static FoodScore_Info ToModel(DataRow dr)
        {
            // Created before dr is checked, so a null row returns defaults rather than null.
            FoodScore_Info t = new FoodScore_Info ();
            if (dr != null)
            { 
                // Columns.Contains comes first because indexing a DataRow by an absent column name
                // throws.
                if (dr.Table.Columns.Contains("ID") && dr["ID"]!=null)
                { 
                    t.ID=dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"]!=null)
                { 
                    t.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodGroundingID") && dr["FoodGroundingID"]!=null)
                { 
                    t.FoodGroundingID = dr["FoodGroundingID"].ToString();
                }
                // Example: a Satisfaction value of 5 reads as "5" and gives 5. DBNull reads as ""
                // and is skipped, leaving null.
                if (dr.Table.Columns.Contains("Satisfaction") && dr["Satisfaction"]!=null && !string.IsNullOrEmpty(dr["Satisfaction"].ToString()))
                {
                    t.Satisfaction = int.Parse(dr["Satisfaction"].ToString());

                }
                if (dr.Table.Columns.Contains("DishEvaluation") && dr["DishEvaluation"]!=null)
                { 
                    t.DishEvaluation = dr["DishEvaluation"].ToString();
                }
                if (dr.Table.Columns.Contains("UploadPic1") && dr["UploadPic1"]!=null)
                { 
                    t.UploadPic1 = dr["UploadPic1"].ToString();
                }
                if (dr.Table.Columns.Contains("UploadPic2") && dr["UploadPic2"]!=null)
                { 
                    t.UploadPic2 = dr["UploadPic2"].ToString();
                }
                if (dr.Table.Columns.Contains("UploadPic3") && dr["UploadPic3"]!=null)
                { 
                    t.UploadPic3 = dr["UploadPic3"].ToString();
                }
                // IsEnabled belongs to AbsModel and is parsed as decimal.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    t.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());

                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"]!=null)
                { 
                    t.CreateBy = dr["CreateBy"].ToString();
                }
                // Dates go to text with ToString and back with DateTime.Parse in the current
                // culture, which drops fractional seconds.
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
        public static IList<FoodScore_Info> ToList(DataTable dt)
        {
            // Returns null for a null or row-less table, so callers must test for null rather than
            // for an empty list.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            IList<FoodScore_Info> list = new List<FoodScore_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // Conversion stops at the first row whose value fails to parse, and the exception
                // propagates.
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
