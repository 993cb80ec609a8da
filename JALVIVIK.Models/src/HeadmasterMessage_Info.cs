/*
 * Converts rows of the HeadmasterMessage_Info table into serializable models, one row at a time or
 * a whole DataTable at once. ToList hands each row to ToModel, and ToModel copies a column only
 * when the row's table has that column. Because of this per-column check, a narrow select and a
 * query that also returns OrgName both map without error. The ID and audit fields are written onto
 * members inherited from AbsModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 班级留言对象类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("HeadmasterMessage_Info")]
    public class HeadmasterMessage_Info : AbsModel
    {
        #region Agent Generated Code

        /// <summary>
        /// 商家Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 消息用户个数
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessageUsers")]
        public Int32? MessageUsers { get; set; }

        /// <summary>
        /// 消息所属幼儿班级
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessageUserID")]
        [JALVIVIK.Attribute.ForeignKey("Org_Info", "OrgName", "ID", "left join", "mo")]
        public string MessageUserID { get; set; }

        /// <summary>
        /// 机构幼儿班级
        /// </summary>
        [DataMember]
        public string OrgName { get; set; }

        /// <summary>
        /// This property has DataMember but no TableColumn attribute, and ToModel never assigns it,
        /// so an object built from a DataRow has it null.
        /// </summary>
        [DataMember]
        public string[] MemberIDArray { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessageContent")]
        public string MessageContent { get; set; }

        /// <summary>
        /// 消息图片1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessagePicFirst")]
        public string MessagePicFirst { get; set; }

        /// <summary>
        /// 消息图片2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessagePicSecond")]
        public string MessagePicSecond { get; set; }

        /// <summary>
        /// 消息图片3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessagePicThird")]
        public string MessagePicThird { get; set; }

        /// <summary>
        /// 消息图片4
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessagePicFourth")]
        public string MessagePicFourth { get; set; }

        /// <summary>
        /// 消息图片5
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MessagePicFifth")]
        public string MessagePicFifth { get; set; }

        #endregion

        /// <summary>
        /// DataRow对象转化HeadmasterMessage_Info对象
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>HeadmasterMessage_Info对象</returns>
        public static HeadmasterMessage_Info ToModel(DataRow dr)
        {
            //实例化一个HeadmasterMessage_Info对象
            HeadmasterMessage_Info mod = new HeadmasterMessage_Info();
            // A null row is not an error: the method still returns a new object with every
            // property at its default, so callers always get a non-null result.
            if (dr != null)
            {
                //设置mod的属性值
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    mod.ID = dr["ID"].ToString(); //自增编号
                }
                // Each check pairs Columns.Contains with the indexer, because reading a column the
                // table lacks would throw; a missing column leaves the property null. A database
                // NULL arrives as DBNull.Value, which passes the != null test and whose ToString
                // is empty, so MerchantID becomes "" rather than null.
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    mod.MerchantID = dr["MerchantID"].ToString();
                }
                // Numeric and date columns add an IsNullOrEmpty test because DBNull turns into ""
                // and int.Parse would throw on it, so a NULL count leaves MessageUsers null.
                // Non-empty text that is not a whole number, such as "2.5", still throws
                // FormatException out of ToModel.
                if (dr.Table.Columns.Contains("MessageUsers") && dr["MessageUsers"] != null && !string.IsNullOrEmpty(dr["MessageUsers"].ToString()))
                {
                    mod.MessageUsers = int.Parse(dr["MessageUsers"].ToString());
                }
                if (dr.Table.Columns.Contains("MessageUserID") && dr["MessageUserID"] != null)
                {
                    mod.MessageUserID = dr["MessageUserID"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent") && dr["MessageContent"] != null)
                {
                    mod.MessageContent = dr["MessageContent"].ToString();
                }
                if (dr.Table.Columns.Contains("MessagePicFirst") && dr["MessagePicFirst"] != null)
                {
                    mod.MessagePicFirst = dr["MessagePicFirst"].ToString();
                }
                if (dr.Table.Columns.Contains("MessagePicSecond") && dr["MessagePicSecond"] != null)
                {
                    mod.MessagePicSecond = dr["MessagePicSecond"].ToString();
                }
                if (dr.Table.Columns.Contains("MessagePicThird") && dr["MessagePicThird"] != null)
                {
                    mod.MessagePicThird = dr["MessagePicThird"].ToString();
                }
                if (dr.Table.Columns.Contains("MessagePicFourth") && dr["MessagePicFourth"] != null)
                {
                    mod.MessagePicFourth = dr["MessagePicFourth"].ToString();
                }
                if (dr.Table.Columns.Contains("MessagePicFifth") && dr["MessagePicFifth"] != null)
                {
                    mod.MessagePicFifth = dr["MessagePicFifth"].ToString();
                }
                // decimal.Parse uses the current culture, so a stored 1 becomes 1m; a blank value
                // leaves the inherited property untouched.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    mod.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());//是否，是：1，否：0
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    mod.CreateBy = dr["CreateBy"].ToString();//创建人
                }
                // When the column holds a DateTime, it is turned into text in the current
                // culture's default format and parsed back. That format has no fractions of a
                // second, so 10:15:30.250 comes back as 10:15:30.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    mod.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());//创建时间
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    mod.ModifyBy = dr["ModifyBy"].ToString();//修改人
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    mod.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());//修改时间
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    mod.Remarks = dr["Remarks"].ToString();//备注
                }
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    mod.OperatorName = dr["OperatorName"].ToString();
                }
                // OrgName has no TableColumn attribute. It is filled only when the query result
                // carries an OrgName column, the same field named in the ForeignKey attribute on
                // MessageUserID.
                if (dr.Table.Columns.Contains("OrgName") && dr["OrgName"] != null)
                {
                    mod.OrgName = dr["OrgName"].ToString();
                }
            }
            //返回实例化的对象
            return mod;
        }

        /// <summary>
        /// 把DataTable对象转换为HeadmasterMessage_Info实体集合
        /// </summary>
        /// <param name="dt">DataTable</param>
        public static IList<HeadmasterMessage_Info> ToList(DataTable dt)
        {
            // Returns null, not an empty list, for both a null table and a table with zero rows,
            // so callers must null-check before enumerating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                //创建集合对象
                List<HeadmasterMessage_Info> list = new List<HeadmasterMessage_Info>();
                // Rows are converted in table order, one model each; a parse exception in any row
                // ends the loop and no list is returned.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(ToModel(dr));
                }
                return list;
            }
        }
    }
}
