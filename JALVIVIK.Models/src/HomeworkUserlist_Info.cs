/*
 * Converts rows of the HomeworkUserlist_Info table, each pairing a HomeworkID with a MemberID,
 * into models. ToList sends every DataTable row through ToModel, which copies only the columns
 * present in the row's table and leaves the rest null. Both IDs stay strings, and the ID and audit
 * fields land on members inherited from AbsModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 班级作业接收成员对象类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("HomeworkUserlist_Info")]
    public class HomeworkUserlist_Info : AbsModel
    {
        #region Agent Generated Code

        /// <summary>
        /// 班级作业Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("HomeworkID")]
        public string HomeworkID { get; set; }

        /// <summary>
        /// 班级成员Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberID")]
        public string MemberID { get; set; }
        #endregion

        /// <summary>
        /// DataRow对象转化HomeworkUserlist_Info对象
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>HomeworkUserlist_Info对象</returns>
        public static HomeworkUserlist_Info ToModel(DataRow dr)
        {
            //实例化一个HomeworkUserlist_Info对象
            HomeworkUserlist_Info mod = new HomeworkUserlist_Info();
            // A null row yields a new object with every property at its default, instead of null.
            if (dr != null)
            {
                //设置mod的属性值
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    mod.ID = dr["ID"].ToString(); //自增编号
                }
                // A NULL HomeworkID becomes "" through DBNull.ToString, while a missing column
                // leaves null, so "" means the value was NULL and null means the column was
                // absent.
                if (dr.Table.Columns.Contains("HomeworkID") && dr["HomeworkID"] != null)
                {
                    mod.HomeworkID = dr["HomeworkID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    mod.MemberID = dr["MemberID"].ToString();
                }
                // Only the numeric and date columns get the IsNullOrEmpty guard, since parsing the
                // empty text of a DBNull would throw; for example IsEnabled "0" gives 0m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    mod.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());//是否，是：1，否：0
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    mod.CreateBy = dr["CreateBy"].ToString();//创建人
                }
                // A DateTime value passes through current-culture text without fractions of a
                // second, so 14:20:05.900 returns as 14:20:05.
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
                // This mapper also reads OperatorName when the query supplies it, which the two
                // integral models do not.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    mod.OperatorName = dr["OperatorName"].ToString();
                }
            }
            //返回实例化的对象
            return mod;
        }

        /// <summary>
        /// 把DataTable对象转换为HomeworkUserlist_Info实体集合
        /// </summary>
        /// <param name="dt">DataTable</param>
        public static IList<HomeworkUserlist_Info> ToList(DataTable dt)
        {
            // Null or zero-row input gives null rather than an empty list; otherwise the list has
            // exactly one entry per row, in row order.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                //创建集合对象
                List<HomeworkUserlist_Info> list = new List<HomeworkUserlist_Info>();
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(ToModel(dr));
                }
                return list;
            }
        }
    }
}
