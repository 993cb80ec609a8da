/*
 * Defines a black/white list entry record and converts ADO.NET rows into it. Each property carries
 * a TableColumn name, and ToModel looks up the same name in the row. ToList feeds every row of a
 * DataTable through ToModel. ID, IsEnabled and the create/modify/remark fields are inherited from
 * AbsModel but are filled here like the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 黑白名单
    /// 说明：BWList_Info 实体类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("BWList_Info")]
    public class BWList_Info : AbsModel
    {
        /// <summary>
        /// Each TableColumn name here is the exact key ToModel looks up, so renaming one side only
        /// leaves the property unset after conversion.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
		public string MerchantID {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberID")]
		public string MemberID {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberCardNo")]
		public string MemberCardNo {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalNo")]
		public string TerminalNo {get; set;}
        /// <summary>
        /// Status, OperationalStatus and OperationalModel are nullable, so a database null can stay
        /// null instead of becoming 0.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Status")]
		public Nullable<int> Status {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("OperationalStatus")]
		public Nullable<int> OperationalStatus {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("OperationalModel")]
		public Nullable<int> OperationalModel {get; set;}
    
		/// <summary>
		/// Always returns a new instance; a null row gives one with every property at its default.
		/// Columns missing from the row's table are skipped, so partial result sets convert without
		/// error.
		/// </summary>
		public static BWList_Info ToModel(DataRow dr)
		{
            BWList_Info model = new BWList_Info();
            if (dr != null)
            {
                // A DataRow yields DBNull.Value, not null, for database nulls, so this test passes
                // and ToString gives "". String properties therefore end up as "" rather than
                // null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    model.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }
                // The empty-string test is what skips DBNull: a null Status stays null, while 2
                // becomes "2" and parses back to 2. Non-integer text throws FormatException out of
                // ToModel.
                if (dr.Table.Columns.Contains("Status") && dr["Status"] != null && !string.IsNullOrEmpty(dr["Status"].ToString()))
                {
                    model.Status = int.Parse(dr["Status"].ToString());
                }
                if (dr.Table.Columns.Contains("OperationalStatus") && dr["OperationalStatus"] != null && !string.IsNullOrEmpty(dr["OperationalStatus"].ToString()))
                {
                    model.OperationalStatus = int.Parse(dr["OperationalStatus"].ToString());
                }
                if (dr.Table.Columns.Contains("OperationalModel") && dr["OperationalModel"] != null && !string.IsNullOrEmpty(dr["OperationalModel"].ToString()))
                {
                    model.OperationalModel = int.Parse(dr["OperationalModel"].ToString());
                }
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
                    // The date makes a round trip through ToString and DateTime.Parse in the
                    // current culture, and the default format keeps whole seconds only, so
                    // 10:15:30.250 comes back as 10:15:30.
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
            return model;
		}


		/// <summary>
		/// 得到BWList_Info对象实体列表
		/// </summary>
		public static IList<BWList_Info> ToList(DataTable dt)
		{
			// A null table and an empty one both give null rather than an empty list, so callers
			// must check for null.
			if (dt == null || dt.Rows.Count == 0)
			{
				return null;
			}
            IList<BWList_Info> modelList = new List<BWList_Info>();
			// Builds one model per row, in table order. A parse error in any row aborts the whole
			// call.
			foreach (DataRow dr in dt.Rows)
			{
                BWList_Info model = ToModel(dr);
                modelList.Add(model);
			}
			return modelList;
		}
    }
}
