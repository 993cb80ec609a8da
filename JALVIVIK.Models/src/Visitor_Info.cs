/*
 * Holds one visitor appointment record and builds it from ADO.NET data. ToModel copies each column
 * of a DataRow into the matching property, but only when the row's table has that column. Text
 * columns become strings, and numeric or date columns become parsed nullable values. ToList runs
 * ToModel over every row of a DataTable in order. The column names ToModel tests are the same
 * strings given in the TableColumn attributes, plus base-class columns such as ID, CreateDate and
 * OperatorName that are assigned through AbsModel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;

using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 访客信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("Visitor_Info")]
    public class Visitor_Info : AbsModel
    {
        /// <summary>
        /// 商户id
        /// </summary>
        [DataMember]
		[TableColumn("MerchantID")]
        public string MerchantID
        {
            get;
            set;
        }
        /// <summary>
        /// 访客预约单号
        /// </summary>
        [DataMember]
		[TableColumn("VisitorOrderNo")]
        public string VisitorOrderNo
        {
            get;
            set;
        }
        /// <summary>
        /// 员工user_id
        /// </summary>
        [DataMember]
		[TableColumn("MemberID")]
        public string MemberID
        {
            get;
            set;
        }
        /// <summary>
        /// 访客openid
        /// </summary>
        [DataMember]
		[TableColumn("VisitorOpenID")]
        public string VisitorOpenID
        {
            get;
            set;
        }
        /// <summary>
        /// 访客姓名
        /// </summary>
        [DataMember]
		[TableColumn("VisitorName")]
        public string VisitorName
        {
            get;
            set;
        }
        /// <summary>
        /// 访客性别
        /// </summary>
        [DataMember]
		[TableColumn("VisitorSex")]
        public int? VisitorSex
        {
            // Nullable, so a row whose VisitorSex is DBNull or empty leaves this null rather than
            // 0; ToModel parses it only when the column text is non-empty.
            get;
            set;
        }
        /// <summary>
        /// 访客手机号
        /// </summary>
        [DataMember]
		[TableColumn("VisitorPhone")]
        public string VisitorPhone
        {
            get;
            set;
        }
        /// <summary>
        /// 访客邮箱
        /// </summary>
        [DataMember]
		[TableColumn("VisitorEmail")]
        public string VisitorEmail
        {
            get;
            set;
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
		[TableColumn("LicenseNo")]
        public string LicenseNo
        {
            get;
            set;
        }
        /// <summary>
        /// 随行人数
        /// </summary>
        [DataMember]
		[TableColumn("AccompanyingCount")]
        public int? AccompanyingCount
        {
            // Nullable like the other counts: null means the column was absent or empty, which is
            // distinct from a stored 0 companions.
            get;
            set;
        }
        /// <summary>
        /// 携带物品
        /// </summary>
        [DataMember]
		[TableColumn("CarryItems")]
        public string CarryItems
        {
            get;
            set;
        }
        /// <summary>
        /// 访客公司
        /// </summary>
        [DataMember]
		[TableColumn("VisitorCompany")]
        public string VisitorCompany
        {
            get;
            set;
        }
        /// <summary>
        /// 来访事由
        /// </summary>
        [DataMember]
		[TableColumn("VisitReason")]
        public string VisitReason
        {
            get;
            set;
        }
        /// <summary>
        /// 来访时间
        /// </summary>
        [DataMember]
		[TableColumn("VisitTime")]
        public DateTime? VisitTime
        {
            get;
            set;
        }
        /// <summary>
        /// 离访时间
        /// </summary>
        [DataMember]
		[TableColumn("VisitEndTime")]
        public DateTime? VisitEndTime
        {
            get;
            set;
        }
        /// <summary>
        /// 审批状态 0无须审批 1通过 2拒绝
        /// </summary>
        [DataMember]
		[TableColumn("ApprovalStatus")]
        public int? ApprovalStatus
        {
            // Null here means ToModel found no value, which is not the same as 0; ToModel accepts
            // any integer and does not restrict it to the listed codes.
            get;
            set;
        }
        /// <summary>
        /// 审批时间
        /// </summary>
        [DataMember]
		[TableColumn("ApprovalTime")]
        public DateTime? ApprovalTime
        {
            get;
            set;
        }
        /// <summary>
        /// 授权二维码
        /// </summary>
        [DataMember]
		[TableColumn("AuthoQRCode")]
        public string AuthoQRCode
        {
            get;
            set;
        }

        /// <summary>
        /// Always returns a new instance, even when dr is null, in which case every property keeps
        /// its default. A column missing from the row's table is skipped instead of throwing, so a
        /// query that selects only some columns still maps.
        /// </summary>
        public static Visitor_Info ToModel( System.Data.DataRow dr)
        {
            Visitor_Info model = new Visitor_Info();
            if ( dr != null)
            {
				// The DataRow indexer returns DBNull.Value for a database null, and
				// DBNull.ToString() is an empty string. So string properties such as ID receive ""
				// for null columns, while the != "" test on numeric and date columns leaves those
				// properties null.
				if( dr.Table.Columns.Contains("ID") && dr["ID"] != null) 
                {
                    model.ID = dr["ID"].ToString();
                }
				if( dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null) 
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
				if( dr.Table.Columns.Contains("VisitorOrderNo") && dr["VisitorOrderNo"] != null) 
                {
                    model.VisitorOrderNo = dr["VisitorOrderNo"].ToString();
                }
				if( dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null) 
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
				if( dr.Table.Columns.Contains("VisitorOpenID") && dr["VisitorOpenID"] != null) 
                {
                    model.VisitorOpenID = dr["VisitorOpenID"].ToString();
                }
				if( dr.Table.Columns.Contains("VisitorName") && dr["VisitorName"] != null) 
                {
                    model.VisitorName = dr["VisitorName"].ToString();
                }
				// int.Parse throws FormatException for text such as "1.0" or "M", and
				// OverflowException beyond the int range; a stored 1 arrives as "1" and parses to
				// 1.
				if( dr.Table.Columns.Contains("VisitorSex") && dr["VisitorSex"] != null && dr["VisitorSex"].ToString() != "") 
                {
                    model.VisitorSex = int.Parse(dr["VisitorSex"].ToString());
                }
				if( dr.Table.Columns.Contains("VisitorPhone") && dr["VisitorPhone"] != null) 
                {
                    model.VisitorPhone = dr["VisitorPhone"].ToString();
                }
				if( dr.Table.Columns.Contains("VisitorEmail") && dr["VisitorEmail"] != null) 
                {
                    model.VisitorEmail = dr["VisitorEmail"].ToString();
                }
				if( dr.Table.Columns.Contains("LicenseNo") && dr["LicenseNo"] != null) 
                {
                    model.LicenseNo = dr["LicenseNo"].ToString();
                }
				// The empty-string guard skips DBNull, so a null count stays null; an exception
				// here stops the whole mapping and no partial model is returned.
				if( dr.Table.Columns.Contains("AccompanyingCount") && dr["AccompanyingCount"] != null && dr["AccompanyingCount"].ToString() != "") 
                {
                    model.AccompanyingCount = int.Parse(dr["AccompanyingCount"].ToString());
                }
				if( dr.Table.Columns.Contains("CarryItems") && dr["CarryItems"] != null) 
                {
                    model.CarryItems = dr["CarryItems"].ToString();
                }
				if( dr.Table.Columns.Contains("VisitorCompany") && dr["VisitorCompany"] != null) 
                {
                    model.VisitorCompany = dr["VisitorCompany"].ToString();
                }
				if( dr.Table.Columns.Contains("VisitReason") && dr["VisitReason"] != null) 
                {
                    model.VisitReason = dr["VisitReason"].ToString();
                }
				// The value goes to text with the current culture and back with DateTime.Parse
				// under the same culture. The default format drops sub-second parts, so
				// 10:00:00.750 comes back as 10:00:00.
				if( dr.Table.Columns.Contains("VisitTime") && dr["VisitTime"] != null && dr["VisitTime"].ToString() != "") 
                {
                    model.VisitTime = DateTime.Parse(dr["VisitTime"].ToString());
                }
				if( dr.Table.Columns.Contains("VisitEndTime") && dr["VisitEndTime"] != null && dr["VisitEndTime"].ToString() != "") 
                {
                    model.VisitEndTime = DateTime.Parse(dr["VisitEndTime"].ToString());
                }
				if( dr.Table.Columns.Contains("ApprovalStatus") && dr["ApprovalStatus"] != null && dr["ApprovalStatus"].ToString() != "") 
                {
                    model.ApprovalStatus = int.Parse(dr["ApprovalStatus"].ToString());
                }
				if( dr.Table.Columns.Contains("ApprovalTime") && dr["ApprovalTime"] != null && dr["ApprovalTime"].ToString() != "") 
                {
                    model.ApprovalTime = DateTime.Parse(dr["ApprovalTime"].ToString());
                }
				if( dr.Table.Columns.Contains("AuthoQRCode") && dr["AuthoQRCode"] != null) 
                {
                    model.AuthoQRCode = dr["AuthoQRCode"].ToString();
                }
				if( dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "") 
                {
                    // IsEnabled is assigned from decimal.Parse, so a stored 1 becomes 1m; a
                    // non-numeric text throws.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
				if( dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) 
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
				if( dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "") 
                {
                    // Same round trip as VisitTime: the creation time is re-parsed from its
                    // current-culture string.
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
				if( dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) 
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
				if( dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "") 
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
				if( dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) 
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
				// OperatorName is the last inherited column read; any column not listed in this
				// method is ignored even if present in the row.
				if( dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null) 
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
            }
             // The model is returned whether or not any column matched, so an empty row yields an
             // object with only default values.
             return model;
        }

        /// <summary>
        /// Returns null, not an empty list, for a null table or one with zero rows, so callers must
        /// check for null before iterating.
        /// </summary>
        public static IList<Visitor_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) return null;
            List<Visitor_Info> modelList = new List<Visitor_Info>();
            // One model is added per row in table order; a parse exception in any row aborts the
            // call and no list is returned.
            foreach ( DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
             return modelList;
        }   
    }
}
