/*
 * Defines a canteen menu entry and builds it from ADO.NET rows. Most properties map one-to-one to
 * columns through TableColumn. CanteenMenuUserID also carries a ForeignKey attribute that names
 * Org_Info, OrgName and ID. OrgName and MemberIDArray have no column mapping: ToModel fills
 * OrgName only when the result row contains an OrgName column, and it never sets MemberIDArray.
 * ToList converts a whole table by calling ToModel per row.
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
    /// 说明：CanteenMenu_Info 实体类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("CanteenMenu_Info")]
    public class CanteenMenu_Info : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
		public string MerchantID {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuUsers")]
		public Nullable<int> CanteenMenuUsers {get; set;}
        /// <summary>
        /// The ForeignKey arguments pair this column with Org_Info's ID and its OrgName. The
        /// OrgName property below is where that name lands when a query returns it.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuUserID")]
        [JALVIVIK.Attribute.ForeignKey("Org_Info", "OrgName", "ID", "left join", "mo")]
		public string CanteenMenuUserID {get; set;}
        /// <summary>
        /// Serialized but not tied to a column of this table. It stays null unless the row passed
        /// to ToModel includes OrgName.
        /// </summary>
        [DataMember]
        public string OrgName { get; set; }
        /// <summary>
        /// Serialized only; ToModel never fills it, so it stays null after conversion unless a
        /// caller assigns it.
        /// </summary>
        [DataMember]
        public string[] MemberIDArray { get; set; }
        /// <summary>
        /// Nullable, so a database null leaves it null instead of DateTime.MinValue.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuDate")]
		public Nullable<DateTime> CanteenMenuDate {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuContent")]
		public string CanteenMenuContent {get; set;}
        /// <summary>
        /// The five picture fields are plain strings read as-is. A null column gives "" because of
        /// how DBNull converts.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuPicFirst")]
		public string CanteenMenuPicFirst {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuPicSecond")]
		public string CanteenMenuPicSecond {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuPicThird")]
		public string CanteenMenuPicThird {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuPicFourth")]
		public string CanteenMenuPicFourth {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("CanteenMenuPicFifth")]
		public string CanteenMenuPicFifth {get; set;}
    

		/// <summary>
		/// Always returns an instance, with defaults when dr is null. Every column is optional: one
		/// missing from the row's table simply leaves its property unset.
		/// </summary>
		public static CanteenMenu_Info ToModel(DataRow dr)
		{
            CanteenMenu_Info model = new CanteenMenu_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // A CanteenMenuUsers of 4 becomes "4" and then 4. DBNull gives "" and leaves it
                // null, and any non-integer text throws FormatException.
                if (dr.Table.Columns.Contains("CanteenMenuUsers") && dr["CanteenMenuUsers"] != null && !string.IsNullOrEmpty(dr["CanteenMenuUsers"].ToString()))
                {
                    model.CanteenMenuUsers = int.Parse(dr["CanteenMenuUsers"].ToString());
                }
                if (dr.Table.Columns.Contains("CanteenMenuUserID") && dr["CanteenMenuUserID"] != null)
                {
                    model.CanteenMenuUserID = dr["CanteenMenuUserID"].ToString();
                }
                // Parsed from the current culture's default text form, so fractional seconds are
                // lost; 12:30:00.500 returns as 12:30:00.
                if (dr.Table.Columns.Contains("CanteenMenuDate") && dr["CanteenMenuDate"] != null && !string.IsNullOrEmpty(dr["CanteenMenuDate"].ToString()))
                {
                    model.CanteenMenuDate = DateTime.Parse(dr["CanteenMenuDate"].ToString());
                }
                if (dr.Table.Columns.Contains("CanteenMenuContent") && dr["CanteenMenuContent"] != null)
                {
                    model.CanteenMenuContent = dr["CanteenMenuContent"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenMenuPicFirst") && dr["CanteenMenuPicFirst"] != null)
                {
                    model.CanteenMenuPicFirst = dr["CanteenMenuPicFirst"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenMenuPicSecond") && dr["CanteenMenuPicSecond"] != null)
                {
                    model.CanteenMenuPicSecond = dr["CanteenMenuPicSecond"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenMenuPicThird") && dr["CanteenMenuPicThird"] != null)
                {
                    model.CanteenMenuPicThird = dr["CanteenMenuPicThird"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenMenuPicFourth") && dr["CanteenMenuPicFourth"] != null)
                {
                    model.CanteenMenuPicFourth = dr["CanteenMenuPicFourth"].ToString();
                }
                if (dr.Table.Columns.Contains("CanteenMenuPicFifth") && dr["CanteenMenuPicFifth"] != null)
                {
                    model.CanteenMenuPicFifth = dr["CanteenMenuPicFifth"].ToString();
                }
                // An IsEnabled of 0 parses to 0m. DBNull leaves the inherited property untouched.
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
                // Filled only when the query returns an OrgName column. Otherwise it stays null.
                if (dr.Table.Columns.Contains("OrgName") && dr["OrgName"] != null)
                {
                    model.OrgName = dr["OrgName"].ToString();
                }
            }
            return model;
		}


		/// <summary>
		/// 得到CanteenMenu_Info对象实体列表
		/// </summary>
		public static IList<CanteenMenu_Info> ToList(DataTable dt)
		{
			// Returns null for a null table or zero rows, so callers cannot iterate the result
			// without a null check.
			if (dt == null || dt.Rows.Count == 0)
			{
				return null;
			}
            IList<CanteenMenu_Info> modelList = new List<CanteenMenu_Info>();
			// One model per row, in row order. An exception while converting any row ends the call
			// with no partial list.
			foreach (DataRow dr in dt.Rows)
			{
                CanteenMenu_Info model = ToModel(dr);
                modelList.Add(model);
			}
			return modelList;
		}
    }
}
