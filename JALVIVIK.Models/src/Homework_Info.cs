/*
 * Converts Homework_Info rows into models and lists of models; each row holds a date, content text
 * and five picture fields. ToList passes each DataTable row to ToModel, which checks column by
 * column whether the row's table has that column before copying it. String columns are copied
 * through ToString. The count and date columns go through int.Parse and DateTime.Parse only when
 * their text is not empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 班级作业对象类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("Homework_Info")]
    public class Homework_Info : AbsModel
    {
        #region Agent Generated Code

        /// <summary>
        /// 商家Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 作业用户个数
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkUsers")]
        public Int32? HomeworkUsers { get; set; }

        /// <summary>
        /// 作业所属幼儿班级
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkUserID")]
        [JALVIVIK.Attribute.ForeignKey("Org_Info", "OrgName", "ID", "left join", "mo")]
        public string HomeworkUserID { get; set; }

        /// <summary>
        /// 机构幼儿班级
        /// </summary>
        [DataMember]
        public string OrgName { get; set; }

        [DataMember]
        public string[] MemberIDArray { get; set; }

        /// <summary>
        /// 作业日期
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkDate")]
        public DateTime? HomeworkDate { get; set; }

        /// <summary>
        /// 作业内容
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkContent")]
        public string HomeworkContent { get; set; }

        /// <summary>
        /// 作业图片1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkPicFirst")]
        public string HomeworkPicFirst { get; set; }

        /// <summary>
        /// 作业图片2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkPicSecond")]
        public string HomeworkPicSecond { get; set; }

        /// <summary>
        /// 作业图片3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkPicThird")]
        public string HomeworkPicThird { get; set; }

        /// <summary>
        /// 作业图片4
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkPicFourth")]
        public string HomeworkPicFourth { get; set; }

        /// <summary>
        /// 作业图片5
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkPicFifth")]
        public string HomeworkPicFifth { get; set; }

        #endregion

        /// <summary>
        /// DataRow对象转化Homework_Info对象
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>Homework_Info对象</returns>
        public static Homework_Info ToModel(DataRow dr)
        {
            //实例化一个Homework_Info对象
            Homework_Info mod = new Homework_Info();
            // With a null row the method returns a fresh object whose properties are all at their
            // defaults, never null itself.
            if (dr != null)
            {
                //设置mod的属性值
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    mod.ID = dr["ID"].ToString(); //自增编号
                }
                // A missing column is skipped and stays null. A NULL value arrives as
                // DBNull.Value, passes the != null test and becomes "" through ToString.
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    mod.MerchantID = dr["MerchantID"].ToString();
                }
                // The empty-string test keeps int.Parse away from DBNull's empty text, leaving
                // HomeworkUsers null. Text such as "12" gives 12, but "12.0" or a value beyond
                // Int32.MaxValue throws out of ToModel and, through it, out of ToList.
                if (dr.Table.Columns.Contains("HomeworkUsers") && dr["HomeworkUsers"] != null && !string.IsNullOrEmpty(dr["HomeworkUsers"].ToString()))
                {
                    mod.HomeworkUsers = int.Parse(dr["HomeworkUsers"].ToString());
                }
                if (dr.Table.Columns.Contains("HomeworkUserID") && dr["HomeworkUserID"] != null)
                {
                    mod.HomeworkUserID = dr["HomeworkUserID"].ToString();
                }
                // A DateTime value is read back through its current-culture default text, which
                // drops fractions of a second: 08:00:00.500 comes back as 08:00:00.
                if (dr.Table.Columns.Contains("HomeworkDate") && dr["HomeworkDate"] != null && !string.IsNullOrEmpty(dr["HomeworkDate"].ToString()))
                {
                    mod.HomeworkDate = DateTime.Parse(dr["HomeworkDate"].ToString());
                }
                if (dr.Table.Columns.Contains("HomeworkContent") && dr["HomeworkContent"] != null)
                {
                    mod.HomeworkContent = dr["HomeworkContent"].ToString();
                }
                // The five picture columns are independent of each other. Each is copied as-is,
                // and a NULL one becomes "" rather than null.
                if (dr.Table.Columns.Contains("HomeworkPicFirst") && dr["HomeworkPicFirst"] != null)
                {
                    mod.HomeworkPicFirst = dr["HomeworkPicFirst"].ToString();
                }
                if (dr.Table.Columns.Contains("HomeworkPicSecond") && dr["HomeworkPicSecond"] != null)
                {
                    mod.HomeworkPicSecond = dr["HomeworkPicSecond"].ToString();
                }
                if (dr.Table.Columns.Contains("HomeworkPicThird") && dr["HomeworkPicThird"] != null)
                {
                    mod.HomeworkPicThird = dr["HomeworkPicThird"].ToString();
                }
                if (dr.Table.Columns.Contains("HomeworkPicFourth") && dr["HomeworkPicFourth"] != null)
                {
                    mod.HomeworkPicFourth = dr["HomeworkPicFourth"].ToString();
                }
                if (dr.Table.Columns.Contains("HomeworkPicFifth") && dr["HomeworkPicFifth"] != null)
                {
                    mod.HomeworkPicFifth = dr["HomeworkPicFifth"].ToString();
                }
                // decimal.Parse uses the current culture; "1" yields 1m, and an empty or NULL
                // value leaves the inherited IsEnabled as it was.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    mod.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());//是否，是：1，否：0
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    mod.CreateBy = dr["CreateBy"].ToString();//创建人
                }
                // CreateDate and ModifyDate follow the same empty check and text round trip as
                // HomeworkDate.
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
                // includes an OrgName column, the field named by the ForeignKey attribute on
                // HomeworkUserID.
                if (dr.Table.Columns.Contains("OrgName") && dr["OrgName"] != null)
                {
                    mod.OrgName = dr["OrgName"].ToString();
                }
            }
            //返回实例化的对象
            return mod;
        }

        /// <summary>
        /// 把DataTable对象转换为Homework_Info实体集合
        /// </summary>
        /// <param name="dt">DataTable</param>
        public static IList<Homework_Info> ToList(DataTable dt)
        {
            // Null and zero-row tables both give null, so callers must check for null instead of
            // relying on an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                //创建集合对象
                List<Homework_Info> list = new List<Homework_Info>();
                // Rows are converted in order; an exception from any row's parse aborts the whole
                // list.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(ToModel(dr));
                }
                return list;
            }
        }
    }
}
