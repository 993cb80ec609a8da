/*
 * Reads the meal cart table into MealCart_Info objects. ToModel maps one DataRow, copying the four
 * cart columns as text and parsing IsEnabled and the dates, and ToList maps every row of a
 * DataTable in order. Only columns present in the row's table are touched. None of the cart's own
 * four columns is parsed, so none of them can make ToModel throw.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Runtime.Serialization;

    /*
    * MealCart_Info:取餐柜，记录系统各个的取餐柜编号(Model)
    */
	[Serializable]
    [DataContract]
    [CP.Attribute.TableName("MealCart_Info")]
	public class MealCart_Info :AbsModel
	{
        #region Model Methods

        /// <summary>
        /// 取餐柜编号
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MealCartNo")]
        public string MealCartNo { get; set; }


        /// <summary>
        /// 取餐柜名称
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MealCartName")]
        public string MealCartName { get; set; }


        /// <summary>
        /// 负责人
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("Diner")]
        public string Diner { get; set; }


        /// <summary>
        /// 联系方式
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("ContactPhp")]
        public string ContactPhp { get; set; }


        /// <summary>
        /// A null row gives back a new MealCart_Info with nothing set.
        /// </summary>
        public static MealCart_Info ToModel(System.Data.DataRow dr)
        {
            MealCart_Info model = new MealCart_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
					model.ID = dr["ID"].ToString();
                }
                // Copied as text without parsing, so any stored value is accepted. A NULL becomes
                // "" because DBNull's text is empty.
                if (dr.Table.Columns.Contains("MealCartNo") && dr["MealCartNo"] != null)
                {
					model.MealCartNo = dr["MealCartNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MealCartName") && dr["MealCartName"] != null)
                {
					model.MealCartName = dr["MealCartName"].ToString();
                }
                if (dr.Table.Columns.Contains("Diner") && dr["Diner"] != null)
                {
					model.Diner = dr["Diner"].ToString();
                }
                // ContactPhp is copied as raw text, with no format check.
                if (dr.Table.Columns.Contains("ContactPhp") && dr["ContactPhp"] != null)
                {
					model.ContactPhp = dr["ContactPhp"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
				{
                    // In this method only IsEnabled and the two dates are parsed, so only they can
                    // throw FormatException on bad text.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
					model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
				{
                    // A NULL date is skipped by the empty-text test and leaves CreateDate unset.
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
					model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
				{
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
					model.Remarks = dr["Remarks"].ToString();
                }
            }
            // The returned model is never null, even for a null row.
            return model;
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt">要转换的DataTable</param>
        /// <returns>返回Model</returns>
        public static System.Collections.Generic.IList<MealCart_Info> ToList(System.Data.DataTable dt)
        {
            // A null or empty table yields null, not an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            System.Collections.Generic.List<MealCart_Info> types = new System.Collections.Generic.List<MealCart_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Each row maps to one model, in row order.
                types.Add(ToModel(dr));
            }
            return types;
        }
        #endregion
	}
}
