/*
 * Represents a merchant's notice (its audience flag, sender, text body and up to five picture
 * addresses) and turns database rows into notice objects. ToList hands every DataTable row to
 * ToModel, which fills each property only when the row's table has a column of that name. The
 * sender's organisation name is carried in OrgName. That property has no column mapping of its own
 * and is read from an OrgName column only when the result set supplies one.
 */
using System;
using JALVIVIK.Attribute;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 通告信息
    /// </summary>
    [DataContract]
    [Serializable]
    [TableName("Notice_Info")]
    public class Notice_Info : AbsModel
    {	       
        /// <summary>
        /// 商户标识
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 通知人员：0全体人员 1指定人员
        /// </summary>
        [DataMember]
        [TableColumn("NoticeUsers")]
        public int? NoticeUsers { get; set; }
        
        /// <summary>
        /// 发送者
        /// </summary>
        [DataMember]
        [TableColumn("NoticeUserID")]
        [ForeignKey("Org_Info", "OrgName", "ID", "left join", "mo")] 
        public string NoticeUserID { get; set; }
        /// <summary>
        /// OrgName carries DataMember but no TableColumn attribute, so it is serialized yet not
        /// tagged as a column of this table. The ForeignKey attribute above names Org_Info, OrgName
        /// and ID, and ToModel fills this property last from any OrgName column present.
        /// </summary>
        [DataMember]
		public string OrgName { get; set; }

        /// <summary>
        /// 通知内容
        /// </summary>
        [DataMember]
        [TableColumn("NoticeContent")]
        public string NoticeContent { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [DataMember]
        [TableColumn("NoticePicFirst")]
        public string NoticePicFirst { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [DataMember]
        [TableColumn("NoticePicSecond")]
        public string NoticePicSecond { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [DataMember]
        [TableColumn("NoticePicThird")]
        public string NoticePicThird { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [DataMember]
        [TableColumn("NoticePicFourth")]
        public string NoticePicFourth { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [DataMember]
        [TableColumn("NoticePicFifth")]
        public string NoticePicFifth { get; set; }
        /// <summary>
        ///  DataRow转换成实体
        /// </summary>
        public static Notice_Info ToModel(DataRow dr)
        {
           
            // Creating the model up front means a null row returns an empty notice rather than
            // null.
            Notice_Info model = new Notice_Info();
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

                // NoticeUsers uses the empty-text check, so a NULL audience flag stays null
                // instead of being parsed. Non-integer text makes int.Parse throw.
                if (dr.Table.Columns.Contains("NoticeUsers") && dr["NoticeUsers"] != null && !string.IsNullOrEmpty(dr["NoticeUsers"].ToString()))
                {
                    model.NoticeUsers = int.Parse(dr["NoticeUsers"].ToString());
                }

                // NoticeUserID and the text fields below take whatever text the column holds. A
                // NULL becomes an empty string because DBNull is not null and prints as "".
                if (dr.Table.Columns.Contains("NoticeUserID") && dr["NoticeUserID"] != null)
                {
                    model.NoticeUserID = dr["NoticeUserID"].ToString();
                }
                if (dr.Table.Columns.Contains("NoticeContent") && dr["NoticeContent"] != null)
                {
                    model.NoticeContent = dr["NoticeContent"].ToString();
                }

                // The five picture columns are read independently. A picture column that exists
                // but holds NULL gives "", while a column absent from the result leaves that
                // address null; for example, selecting only NoticePicFirst and NoticePicSecond
                // leaves the other three null.
                if (dr.Table.Columns.Contains("NoticePicFirst") && dr["NoticePicFirst"] != null)
                {
                    model.NoticePicFirst = dr["NoticePicFirst"].ToString();
                }
                if (dr.Table.Columns.Contains("NoticePicSecond") && dr["NoticePicSecond"] != null)
                {
                    model.NoticePicSecond = dr["NoticePicSecond"].ToString();
                }
                if (dr.Table.Columns.Contains("NoticePicThird") && dr["NoticePicThird"] != null)
                {
                    model.NoticePicThird = dr["NoticePicThird"].ToString();
                }
                if (dr.Table.Columns.Contains("NoticePicFourth") && dr["NoticePicFourth"] != null)
                {
                    model.NoticePicFourth = dr["NoticePicFourth"].ToString();
                }
                if (dr.Table.Columns.Contains("NoticePicFifth") && dr["NoticePicFifth"] != null)
                {
                    model.NoticePicFifth = dr["NoticePicFifth"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // The audit dates are parsed from the value's text under the current culture, and
                // empty text from a NULL leaves them null.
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
                // When the row's table has no OrgName column, OrgName stays null.
                if (dr.Table.Columns.Contains("OrgName") && dr["OrgName"] != null)
                {
                    model.OrgName = dr["OrgName"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        ///  DataTable转换成List
        /// </summary>
        public static IList<Notice_Info> ToList(DataTable dt)
        {
            // Null or empty input returns null, so callers need a null check before using the
            // list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Notice_Info> modelList = new List<Notice_Info>();
            // Each row becomes one notice, in row order.
            foreach (DataRow dr in dt.Rows)
            {
                Notice_Info model = ToModel(dr);
                modelList.Add(model);
            }
            return modelList;
        }
    }
}
