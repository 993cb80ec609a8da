/*
 * Turns rows of the WeeklyFood_Info table into WeeklyFood_Info objects, each carrying a merchant,
 * a date, a week number and up to six package names with prices. ToModel reads the inherited ID
 * first, then this table's columns, then the audit members inherited from AbsModel, copying text
 * columns directly and parsing numeric ones. ToList applies ToModel to every row of a DataTable in
 * order. Absent columns leave their properties untouched, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALVIVIK.Attribute;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 周菜单食物类型表(WeeklyFood_Info)数据模型
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("WeeklyFood_Info")]
    public class WeeklyFood_Info : AbsModel
    {
        /// <summary>
        /// Merchant_Info的ID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 日期yyyy-MM-dd
        /// </summary>
        [DataMember]
        [TableColumn("FoodDate")]
        public string FoodDate { get; set; }

        /// <summary>
        /// 日期在一整年中的周数
        /// </summary>
        [DataMember]
        [TableColumn("WeekNo")]
        public int? WeekNo { get; set; }

        /// <summary>
        /// 包件类型1
        /// </summary>
        [DataMember]
        [TableColumn("FoodPackage1")]
        public string FoodPackage1 { get; set; }

        /// <summary>
        /// 包件类型1价格
        /// </summary>
        [DataMember]
        [TableColumn("PackagePrice1")]
        public decimal? PackagePrice1 { get; set; }

        /// <summary>
        /// 包件类型2
        /// </summary>
        [DataMember]
        [TableColumn("FoodPackage2")]
        public string FoodPackage2 { get; set; }

        /// <summary>
        /// 包件类型2价格
        /// </summary>
        [DataMember]
        [TableColumn("PackagePrice2")]
        public decimal? PackagePrice2 { get; set; }

        /// <summary>
        /// 包件类型3
        /// </summary>
        [DataMember]
        [TableColumn("FoodPackage3")]
        public string FoodPackage3 { get; set; }

        /// <summary>
        /// 包件类型3价格
        /// </summary>
        [DataMember]
        [TableColumn("PackagePrice3")]
        public decimal? PackagePrice3 { get; set; }

        /// <summary>
        /// 包件类型4
        /// </summary>
        [DataMember]
        [TableColumn("FoodPackage4")]
        public string FoodPackage4 { get; set; }

        /// <summary>
        /// 包件类型4价格
        /// </summary>
        [DataMember]
        [TableColumn("PackagePrice4")]
        public decimal? PackagePrice4 { get; set; }

        /// <summary>
        /// 包件类型5
        /// </summary>
        [DataMember]
        [TableColumn("FoodPackage5")]
        public string FoodPackage5 { get; set; }

        /// <summary>
        /// 包件类型5价格
        /// </summary>
        [DataMember]
        [TableColumn("PackagePrice5")]
        public decimal? PackagePrice5 { get; set; }

        /// <summary>
        /// 包件类型6
        /// </summary>
        [DataMember]
        [TableColumn("FoodPackage6")]
        public string FoodPackage6 { get; set; }

        /// <summary>
        /// 包件类型6价格
        /// </summary>
        [DataMember]
        [TableColumn("PackagePrice6")]
        public decimal? PackagePrice6 { get; set; }


        /// <summary>
        /// 从DataRow中获取数据实体
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>数据实体</returns>
        public static WeeklyFood_Info ToModel(System.Data.DataRow dr)
        {
            // The instance is built before the null check, so a null row yields an empty instance
            // rather than null.
            WeeklyFood_Info entity = new WeeklyFood_Info();
            if (dr != null)
            {
                // ID is set here but declared in AbsModel. It is kept as text, and a database NULL
                // becomes "" because DBNull.Value.ToString() is empty.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    entity.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    entity.MerchantID = dr["MerchantID"].ToString();
                }
                // FoodDate stays text with no date parsing, so the value keeps whatever form the
                // cell's ToString() gives. It is never checked against WeekNo.
                if (dr.Table.Columns.Contains("FoodDate") && dr["FoodDate"] != null )
                {
                    entity.FoodDate = dr["FoodDate"].ToString();
                }
                // WeekNo is parsed with int.Parse only when the cell text is non-empty, so a NULL
                // cell leaves it null. Non-integer text such as "12.0" throws FormatException and
                // aborts the whole method.
                if (dr.Table.Columns.Contains("WeekNo") && dr["WeekNo"] != null && dr["WeekNo"].ToString() != "")
                {
                    entity.WeekNo = int.Parse(dr["WeekNo"].ToString());
                }
                // The six package slots are read as name/price pairs, each column on its own. A
                // name can be set while its price stays null, and an empty slot 3 does not stop
                // slots 4 to 6 from being filled.
                if (dr.Table.Columns.Contains("FoodPackage1") && dr["FoodPackage1"] != null)
                {
                    entity.FoodPackage1 = dr["FoodPackage1"].ToString();
                }
                // decimal.Parse reads the cell's text in the current culture. Text that is not a
                // number, such as "abc", throws FormatException. An empty or NULL cell leaves the
                // price null rather than 0.
                if (dr.Table.Columns.Contains("PackagePrice1") && dr["PackagePrice1"] != null && dr["PackagePrice1"].ToString() != "")
                {
                    entity.PackagePrice1 = decimal.Parse(dr["PackagePrice1"].ToString());
                }
                if (dr.Table.Columns.Contains("FoodPackage2") && dr["FoodPackage2"] != null)
                {
                    entity.FoodPackage2 = dr["FoodPackage2"].ToString();
                }
                if (dr.Table.Columns.Contains("PackagePrice2") && dr["PackagePrice2"] != null && dr["PackagePrice2"].ToString() != "")
                {
                    entity.PackagePrice2 = decimal.Parse(dr["PackagePrice2"].ToString());
                }
                if (dr.Table.Columns.Contains("FoodPackage3") && dr["FoodPackage3"] != null)
                {
                    entity.FoodPackage3 = dr["FoodPackage3"].ToString();
                }
                if (dr.Table.Columns.Contains("PackagePrice3") && dr["PackagePrice3"] != null && dr["PackagePrice3"].ToString() != "")
                {
                    entity.PackagePrice3 = decimal.Parse(dr["PackagePrice3"].ToString());
                }
                if (dr.Table.Columns.Contains("FoodPackage4") && dr["FoodPackage4"] != null)
                {
                    entity.FoodPackage4 = dr["FoodPackage4"].ToString();
                }
                if (dr.Table.Columns.Contains("PackagePrice4") && dr["PackagePrice4"] != null && dr["PackagePrice4"].ToString() != "")
                {
                    entity.PackagePrice4 = decimal.Parse(dr["PackagePrice4"].ToString());
                }
                if (dr.Table.Columns.Contains("FoodPackage5") && dr["FoodPackage5"] != null)
                {
                    entity.FoodPackage5 = dr["FoodPackage5"].ToString();
                }
                if (dr.Table.Columns.Contains("PackagePrice5") && dr["PackagePrice5"] != null && dr["PackagePrice5"].ToString() != "")
                {
                    entity.PackagePrice5 = decimal.Parse(dr["PackagePrice5"].ToString());
                }
                if (dr.Table.Columns.Contains("FoodPackage6") && dr["FoodPackage6"] != null)
                {
                    entity.FoodPackage6 = dr["FoodPackage6"].ToString();
                }
                if (dr.Table.Columns.Contains("PackagePrice6") && dr["PackagePrice6"] != null && dr["PackagePrice6"].ToString() != "")
                {
                    entity.PackagePrice6 = decimal.Parse(dr["PackagePrice6"].ToString());
                }


                // The remaining columns fill members inherited from AbsModel with the same checks
                // as above. Text is copied directly, IsEnabled goes through decimal.Parse, and the
                // two dates go through DateTime.Parse of the cell's string form. For a DateTime
                // cell, that round trip drops fractional seconds.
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
            // The entity is returned even when no column matched. Any Parse failure above ends the
            // method with an exception instead.
            return entity;
        }
        /// <summary>
        /// 从DataTable中获取数据实体列表
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns>数据实体列表</returns>
        public static IList<WeeklyFood_Info> ToList(System.Data.DataTable dt)
        {
            // Null or zero-row tables give null, not an empty list, so callers need a null check
            // before using the result.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            List<WeeklyFood_Info> list = new List<WeeklyFood_Info>();
            // Each row becomes one entity, in table order. An exception on any row aborts the
            // whole conversion and returns no list.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                list.Add(WeeklyFood_Info.ToModel(dr));
            }
            return list;
        }
    }
}
