/*
 * Defines a canteen record and maps ADO.NET rows into it. ToModel reads each column named in a
 * TableColumn attribute, plus the inherited audit fields, whenever the row's table has that
 * column. StarRating and the dates are parsed only when their text is non-empty. ToList turns a
 * DataTable into a list by calling ToModel once per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 食堂信息
    /// 说明：Canteen_Info 实体类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("Canteen_Info")]
    public class Canteen_Info : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
		public string MerchantID {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenNo")]
		public string CanteenNo {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenName")]
		public string CanteenName {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Personliable")]
		public string Personliable {get; set;}
        /// <summary>
        /// Nullable, so an empty database value maps to null rather than a rating of 0.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("StarRating")]
		public Nullable<int> StarRating {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("BusinessScope")]
		public string BusinessScope {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Synopsis")]
		public string Synopsis {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Address")]
		public string Address {get; set;}
    

		/// <summary>
		/// Always returns a new instance, with defaults when dr is null. Columns the table lacks
		/// are skipped, so the same method works for full and partial queries.
		/// </summary>
		public static Canteen_Info ToModel(DataRow dr)
		{
            Canteen_Info model = new Canteen_Info();
            if (dr != null)
            {
                // A database null is DBNull.Value, which is not null and converts to "", so string
                // properties such as ID receive "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenNo") && dr["CanteenNo"] != null)
                {
                    model.CanteenNo = dr["CanteenNo"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenName") && dr["CanteenName"] != null)
                {
                    model.CanteenName = dr["CanteenName"].ToString();
                }
                if (dr.Table.Columns.Contains("Personliable") && dr["Personliable"] != null)
                {
                    model.Personliable = dr["Personliable"].ToString();
                }
                // A rating of 5 becomes "5" and parses to 5. DBNull yields "" and the property
                // stays null, while text like "4.5" makes int.Parse throw.
                if (dr.Table.Columns.Contains("StarRating") && dr["StarRating"] != null && !string.IsNullOrEmpty(dr["StarRating"].ToString()))
                {
                    model.StarRating = int.Parse(dr["StarRating"].ToString());
                }
                if (dr.Table.Columns.Contains("BusinessScope") && dr["BusinessScope"] != null)
                {
                    model.BusinessScope = dr["BusinessScope"].ToString();
                }
                if (dr.Table.Columns.Contains("Synopsis") && dr["Synopsis"] != null)
                {
                    model.Synopsis = dr["Synopsis"].ToString();
                }
                if (dr.Table.Columns.Contains("Address") && dr["Address"] != null)
                {
                    model.Address = dr["Address"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // The date goes to text and back in the current culture, and the default format
                // drops sub-second parts.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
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
                // OperatorName is inherited and is only filled when the query supplies a column
                // with that name.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
		}


		/// <summary>
		/// 得到Canteen_Info对象实体列表
		/// </summary>
		public static IList<Canteen_Info> ToList(DataTable dt)
		{
			// Null, not an empty list, comes back for a null or row-less table.
			if (dt == null || dt.Rows.Count == 0)
			{
				return null;
			}
            IList<Canteen_Info> modelList = new List<Canteen_Info>();
			// Converts rows in table order, one model each. Any parse exception stops the whole
			// conversion.
			foreach (DataRow dr in dt.Rows)
			{
                Canteen_Info model = ToModel(dr);
                modelList.Add(model);
			}
			return modelList;
		}
    }
}
