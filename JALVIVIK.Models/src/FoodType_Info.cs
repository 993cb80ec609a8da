/*
 * Maps rows of the FoodType_Info table, which hold a merchant's type code, name and description
 * along with decimal Node and ParentNode values. ToModel fills the table columns and the inherited
 * audit fields from whatever columns a DataRow has. ToList does so for each row of a DataTable.
 * OperationType is serialized but has no column, so it keeps its default unless the caller sets
 * it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// FoodType_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("FoodType_Info")]
    public class FoodType_Info : AbsModel
    {
        [DataMember]
        [TableColumn("MerchantID")]
        /// <summary>
        /// 商户ID
        /// </summary>
        public string MerchantID { get; set; }
        /// <summary>
        /// Declared decimal, so ToModel's decimal.Parse accepts both "2" and "2.0".
        /// </summary>
        [DataMember]
        [TableColumn("Node")]
        /// <summary>
        /// 类型级别
        /// </summary>
        public decimal? Node { get; set; }
        /// <summary>
        /// Parsed the same way as Node. NULL leaves it null, which keeps a missing value distinct
        /// from 0.
        /// </summary>
        [DataMember]
        [TableColumn("ParentNode")]
        /// <summary>
        /// 父级ID
        /// </summary>
        public decimal? ParentNode { get; set; }
        [DataMember]
        [TableColumn("FoodTypeNo")]
        /// <summary>
        /// 类型编码
        /// </summary>
        public string FoodTypeNo { get; set; }
        [DataMember]
        [TableColumn("FoodTypeName")]
        /// <summary>
        /// 类型名称
        /// </summary>
        public string FoodTypeName { get; set; }
        [DataMember]
        [TableColumn("FoodTypeDetailed")]
        /// <summary>
        /// 详细描述
        /// </summary>
        public string FoodTypeDetailed { get; set; }
        /// <summary>
        /// A non-nullable int with no TableColumn attribute that ToModel never reads, so after
        /// conversion it is 0. DataMember still includes it in serialization.
        /// </summary>
        [DataMember]
        /// <summary>
        /// 操作类型
        /// </summary>
        public int OperationType
        {
            get;
            set;
        }

        /// <summary>
        /// 转换为实体
        /// </summary>
        /// <param name="dr"></param>
        public static FoodType_Info ToModel(DataRow dr)
        {
            // Built before the null check, so a null row returns an instance with defaults.
            FoodType_Info t = new FoodType_Info ();
            if (dr != null)
            { 
                // Columns.Contains guards each read because indexing an absent column throws.
                // DBNull.Value passes the null comparison and gives an empty string for text
                // fields.
                if (dr.Table.Columns.Contains("ID") && dr["ID"]!=null)
                { 
                    t.ID=dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"]!=null)
                { 
                    t.MerchantID = dr["MerchantID"].ToString();
                }
                // Example: Node stored as 1 reads as "1" and becomes 1m. DBNull reads as "" and is
                // skipped, leaving null.
                if (dr.Table.Columns.Contains("Node") && dr["Node"]!=null && !string.IsNullOrEmpty(dr["Node"].ToString()))
                {
                    t.Node = decimal.Parse(dr["Node"].ToString());

                }
                if (dr.Table.Columns.Contains("ParentNode") && dr["ParentNode"]!=null && !string.IsNullOrEmpty(dr["ParentNode"].ToString()))
                {
                    t.ParentNode = decimal.Parse(dr["ParentNode"].ToString());

                }
                if (dr.Table.Columns.Contains("FoodTypeNo") && dr["FoodTypeNo"]!=null)
                { 
                    t.FoodTypeNo = dr["FoodTypeNo"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodTypeName") && dr["FoodTypeName"]!=null)
                { 
                    t.FoodTypeName = dr["FoodTypeName"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodTypeDetailed") && dr["FoodTypeDetailed"]!=null)
                { 
                    t.FoodTypeDetailed = dr["FoodTypeDetailed"].ToString();
                }
                // IsEnabled comes from AbsModel and is parsed as decimal.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    t.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());

                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"]!=null)
                { 
                    t.CreateBy = dr["CreateBy"].ToString();
                }
                // Dates are written to text with ToString and parsed back with DateTime.Parse in
                // the current culture.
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
        public static IList<FoodType_Info> ToList(DataTable dt)
        {
            // Null or row-less input returns null, so callers must test for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            IList<FoodType_Info> list = new List<FoodType_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // A parse failure in any row propagates, and no partial list is returned.
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
