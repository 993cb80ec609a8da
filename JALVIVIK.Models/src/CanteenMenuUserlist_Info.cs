/*
 * Defines the link record that pairs a CanteenMenu ID with a member ID and converts ADO.NET rows
 * into it. ToModel copies each column it finds by name. ToList runs ToModel over every row in a
 * table. Audit fields such as IsEnabled and the dates come from AbsModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// CanteenMenu application
    /// 说明：CanteenMenuUserlist_Info 实体类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("CanteenMenuUserlist_Info")]
    public class CanteenMenuUserlist_Info : AbsModel
    {
        /// <summary>
        /// The TableColumn names match the keys ToModel reads, so both must change together.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuID")]
		public string CanteenMenuID {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberID")]
		public string MemberID {get; set;}
    

		/// <summary>
		/// Never returns null. A null row yields an instance with default values, and any column
		/// the table lacks is skipped.
		/// </summary>
		public static CanteenMenuUserlist_Info ToModel(DataRow dr)
		{
            CanteenMenuUserlist_Info model = new CanteenMenuUserlist_Info();
            if (dr != null)
            {
                // Database nulls arrive as DBNull.Value, which passes this test and becomes "", so
                // an ID that is null in the database turns into an empty string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenMenuID") && dr["CanteenMenuID"] != null)
                {
                    model.CanteenMenuID = dr["CanteenMenuID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                // An IsEnabled of 1 becomes "1" and then 1m, while DBNull gives "" and leaves the
                // property unset. Non-numeric text throws here.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    // This is a round trip through culture-specific text, so the result keeps only
                    // whole seconds.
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
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
            return model;
		}


		/// <summary>
		/// 得到CanteenMenuUserlist_Info对象实体列表
		/// </summary>
		public static IList<CanteenMenuUserlist_Info> ToList(DataTable dt)
		{
			// An empty or null table returns null, not an empty list.
			if (dt == null || dt.Rows.Count == 0)
			{
				return null;
			}
            IList<CanteenMenuUserlist_Info> modelList = new List<CanteenMenuUserlist_Info>();
			foreach (DataRow dr in dt.Rows)
			{
                CanteenMenuUserlist_Info model = ToModel(dr);
                modelList.Add(model);
			}
			return modelList;
		}
    }
}
