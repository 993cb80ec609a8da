/*
 * Maps rows of the merchant table onto Merchant_Info entities. Each entity holds a merchant's node
 * numbers, number, name, type, contact details, rent and price figures and three reserved text
 * fields. ToList passes each row of a DataTable to ToModel, which copies every listed column that
 * the row contains, converts numeric and date text with culture-aware Parse calls, and also fills
 * the audit fields inherited from AbsModel. Node and MerchantType are plain value types, unlike
 * the nullable numeric properties, so a missing or NULL column leaves them at 0, and callers
 * cannot tell that case from a stored 0. Each call creates new objects and keeps no state between
 * calls.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
namespace JALVIVIK.Models
{
    /// <summary>
    ///商户信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("Merchant_Info")]
    public class Merchant_Info : AbsModel
    {
        /// <summary>
        /// 商户编号
        /// </summary>
        [DataMember]
        [TableColumn("Node", false, IdentityInsert = true)]
        public decimal Node { get; set; }      
        //父商户
        [DataMember]
        [TableColumn("ParentNode")]
        public decimal? ParentNode { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember]
        [TableColumn("MerchantNo")]
        public string MerchantNo { get; set; }
        /// <summary>
        /// 商户名称
        /// </summary>
        [DataMember]
        [TableColumn("MerchantName")]
        public string MerchantName { get; set; }
        /// <summary>
        /// 商户类型
        /// </summary>
        [DataMember]
        [TableColumn("MerchantType")]
        public int MerchantType { get; set; }

        /// <summary>
        /// 商户行业
        /// </summary>
        [DataMember]
        [TableColumn("BusinessNature")]
        public string BusinessNature { get; set; }
        /// <summary>
        /// 管理员
        /// </summary>
        [DataMember]
        [TableColumn("Contacts")]
        public string Contacts { get; set; }
        /// <summary>
        /// 管理员手机号
        /// </summary>
        [DataMember]
        [TableColumn("ContactPhp")]
        public string ContactPhp { get; set; }
        /// <summary>
        /// 传真
        /// </summary>
        [DataMember]
        [TableColumn("Fox")]
        public string Fox { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        [DataMember]
        [TableColumn("EMail")]
        public string EMail { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        [DataMember]
        [TableColumn("Address")]
        public string Address { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        [DataMember]
        [TableColumn("Synopsis")]
        public string Synopsis { get; set; }
        /// <summary>
        /// 到期提醒天数
        /// </summary>
        [DataMember]
        [TableColumn("ExpReminderDays")]
        public int? ExpReminderDays { get; set; }
        /// <summary>
        /// 租金
        /// </summary>
        [DataMember]
        [TableColumn("Rent")]
        public decimal? Rent { get; set; }
        /// <summary>
        /// 指导价
        /// </summary>
        [DataMember]
        [TableColumn("GuidancePrice")]
        public decimal? GuidancePrice { get; set; }
        /// <summary>
        /// 营业执照
        /// </summary>
        [DataMember]
        [TableColumn("Businesslicense")]
        public string Businesslicense { get; set; }
        /// <summary>
        /// 预留字段一
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }
        /// <summary>
        /// 预留字段二
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        /// <summary>
        /// 预留字段三
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }
        /// <summary>
        /// 转换成实体
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        public static Merchant_Info ToModel(DataRow dr)
        {
            // A null row still yields an entity. Node and MerchantType are then 0, and every other
            // property declared here is null.
            Merchant_Info model = new Merchant_Info();
            if (dr != null)
            {
                // Each Contains check lets a query that selects only some columns map without the
                // indexer throwing ArgumentException. A NULL text column arrives as DBNull.Value,
                // which is not null, so ID and the other strings become "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                // When this test skips an absent or NULL column, the non-nullable Node keeps 0.
                // The extra TableColumn arguments on Node (false, IdentityInsert = true) are not
                // read by ToModel and do not change how the row maps.
                if (dr.Table.Columns.Contains("Node") && dr["Node"] != null && !string.IsNullOrEmpty(dr["Node"].ToString()))
                {
                    model.Node = decimal.Parse(dr["Node"].ToString());
                }
                if (dr.Table.Columns.Contains("ParentNode") && dr["ParentNode"] != null && !string.IsNullOrEmpty(dr["ParentNode"].ToString()))
                {
                    // ParentNode stays null for a NULL column, which keeps a merchant without a
                    // stored parent distinct from one whose parent number is 0.
                    model.ParentNode = decimal.Parse(dr["ParentNode"].ToString());
                }
                if (dr.Table.Columns.Contains("MerchantNo") && dr["MerchantNo"] != null)
                {
                    model.MerchantNo = dr["MerchantNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantName") && dr["MerchantName"] != null)
                {
                    model.MerchantName = dr["MerchantName"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantType") && dr["MerchantType"] != null && !string.IsNullOrEmpty(dr["MerchantType"].ToString()))
                {
                    // MerchantType needs whole-number text: "3" becomes 3, and text like "3.0"
                    // makes int.Parse throw FormatException, which ends the mapping of this row
                    // and of any ToList call.
                    model.MerchantType = int.Parse(dr["MerchantType"].ToString());
                }
                if (dr.Table.Columns.Contains("BusinessNature") && dr["BusinessNature"] != null)
                {
                    model.BusinessNature = dr["BusinessNature"].ToString();
                }
                if (dr.Table.Columns.Contains("Contacts") && dr["Contacts"] != null)
                {
                    model.Contacts = dr["Contacts"].ToString();
                }
                // Phone, fax, email and address values are copied as raw text with no format
                // check. Whatever the column holds reaches the entity unchanged.
                if (dr.Table.Columns.Contains("ContactPhp") && dr["ContactPhp"] != null)
                {
                    model.ContactPhp = dr["ContactPhp"].ToString();
                }
                if (dr.Table.Columns.Contains("Fox") && dr["Fox"] != null)
                {
                    model.Fox = dr["Fox"].ToString();
                }
                if (dr.Table.Columns.Contains("EMail") && dr["EMail"] != null)
                {
                    model.EMail = dr["EMail"].ToString();
                }
                if (dr.Table.Columns.Contains("Address") && dr["Address"] != null)
                {
                    model.Address = dr["Address"].ToString();
                }
                // Synopsis is copied like the other strings. Empty text and NULL both end up as
                // "".
                if (dr.Table.Columns.Contains("Synopsis") && dr["Synopsis"] != null)
                {
                    model.Synopsis = dr["Synopsis"].ToString();
                }
                if (dr.Table.Columns.Contains("ExpReminderDays") && dr["ExpReminderDays"] != null && !string.IsNullOrEmpty(dr["ExpReminderDays"].ToString()))
                {
                    // ExpReminderDays needs whole-number text. A NULL leaves it null, so a missing
                    // setting differs from a stored 0 days.
                    model.ExpReminderDays = int.Parse(dr["ExpReminderDays"].ToString());
                }
                if (dr.Table.Columns.Contains("Rent") && dr["Rent"] != null && !string.IsNullOrEmpty(dr["Rent"].ToString()))
                {
                    // Rent and GuidancePrice are parsed independently with decimal.Parse under the
                    // current culture. A stored 1200.00 comes back as 1200.00m, and NULL leaves
                    // each property null.
                    model.Rent = decimal.Parse(dr["Rent"].ToString());
                }
                if (dr.Table.Columns.Contains("GuidancePrice") && dr["GuidancePrice"] != null && !string.IsNullOrEmpty(dr["GuidancePrice"].ToString()))
                {
                    model.GuidancePrice = decimal.Parse(dr["GuidancePrice"].ToString());
                }
                // Businesslicense is held as plain text, not a file or binary value. The column's
                // text form is stored as is.
                if (dr.Table.Columns.Contains("Businesslicense") && dr["Businesslicense"] != null)
                {
                    model.Businesslicense = dr["Businesslicense"].ToString();
                }
                // The three reserved columns are copied as plain text like the other string
                // fields. Each has its own guard, so any subset of them may be present in the row.
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                {
                    model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                {
                    model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
                {
                    model.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    // IsEnabled is parsed as a decimal, so the column must give numeric text such
                    // as "1". Text like "True" makes decimal.Parse throw.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    // CreateDate and ModifyDate round-trip through current-culture text and
                    // DateTime.Parse. A NULL skips the assignment.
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
                    // Remarks is the last mapped column. Any other columns in the row are ignored.
                    model.Remarks = dr["Remarks"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// Returns null, not an empty list, for a null table or one with zero rows. Callers must
        /// test for null before using Count or foreach.
        /// </summary>
        public static IList<Merchant_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                IList<Merchant_Info> modelList = new List<Merchant_Info>();
                // Each row goes through ToModel in table order, giving one entity per row. An
                // exception from any row propagates and no list is returned.
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }
    }
}
