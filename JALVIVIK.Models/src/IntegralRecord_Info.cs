/*
 * Converts IntegralRecord_Info rows into models. Each row holds an Integral amount, a SurpIntegral
 * value, an IncDec flag, and member and terminal identifiers. ToList passes each DataTable row to
 * ToModel, which checks per column that the row's table has it before copying. The three integer
 * columns and the dates are parsed only when their text is non-empty, so NULLs leave them null.
 * Every other column is copied as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 积分记录对象类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("IntegralRecord_Info")]
    public class IntegralRecord_Info : AbsModel
    {
        #region Agent Generated Code

        /// <summary>
        /// 商家Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberID")]
        public string MemberID { get; set; }

        /// <summary>
        /// 会员卡编码
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberCardNo")]
        public string MemberCardNo { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalNo")]
        public string TerminalNo { get; set; }

        /// <summary>
        /// 终端编码
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Integral")]
        public Int32? Integral { get; set; }

        /// <summary>
        /// 剩余积分
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("SurpIntegral")]
        public Int32? SurpIntegral { get; set; }

        /// <summary>
        /// 增减，0增加，1减少
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("IncDec")]
        public Int32? IncDec { get; set; }

        /// <summary>
        /// 积分来源
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("IntegralSource")]
        public string IntegralSource { get; set; }

        #endregion

        /// <summary>
        /// DataRow对象转化IntegralRecord_Info对象
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>IntegralRecord_Info对象</returns>
        public static IntegralRecord_Info ToModel(DataRow dr)
        {
            //实例化一个IntegralRecord_Info对象
            IntegralRecord_Info mod = new IntegralRecord_Info();
            // A null row gives a default-filled object, not null.
            if (dr != null)
            {
                //设置mod的属性值
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    mod.ID = dr["ID"].ToString(); //自增编号
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    mod.MerchantID = dr["MerchantID"].ToString();
                }
                // MemberID here has no ForeignKey attribute, so no member fields accompany it on
                // this model.
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    mod.MemberID = dr["MemberID"].ToString();
                }
                // MemberCardNo and the two terminal fields are their own columns, copied as text.
                // A NULL value becomes "" and a missing column leaves null.
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    mod.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    mod.TerminalNo = dr["TerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    mod.TerminalCode = dr["TerminalCode"].ToString();
                }
                // Integral and SurpIntegral are parsed independently, with no relation between
                // them enforced here; a NULL in one leaves only that property null.
                if (dr.Table.Columns.Contains("Integral") && dr["Integral"] != null && !string.IsNullOrEmpty(dr["Integral"].ToString()))
                {
                    mod.Integral = int.Parse(dr["Integral"].ToString());
                }
                if (dr.Table.Columns.Contains("SurpIntegral") && dr["SurpIntegral"] != null && !string.IsNullOrEmpty(dr["SurpIntegral"].ToString()))
                {
                    mod.SurpIntegral = int.Parse(dr["SurpIntegral"].ToString());
                }
                // IncDec is parsed as any integer with no range check, so a stored 1 gives 1, and
                // any other integer is kept as it is.
                if (dr.Table.Columns.Contains("IncDec") && dr["IncDec"] != null && !string.IsNullOrEmpty(dr["IncDec"].ToString()))
                {
                    mod.IncDec = int.Parse(dr["IncDec"].ToString());
                }
                if (dr.Table.Columns.Contains("IntegralSource") && dr["IntegralSource"] != null)
                {
                    mod.IntegralSource = dr["IntegralSource"].ToString();
                }
                // decimal.Parse runs under the current culture; "0" gives 0m, and blank input
                // keeps the inherited default.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    mod.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());//是否，是：1，否：0
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    mod.CreateBy = dr["CreateBy"].ToString();//创建人
                }
                // A DateTime round-trips through current-culture text that has no fractions of a
                // second, so 09:30:15.750 returns as 09:30:15.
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
                // Remarks is the last field mapped; OperatorName is not read in this model.
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    mod.Remarks = dr["Remarks"].ToString();//备注
                }
            }
            //返回实例化的对象
            return mod;
        }

        /// <summary>
        /// 把DataTable对象转换为IntegralRecord_Info实体集合
        /// </summary>
        /// <param name="dt">DataTable</param>
        public static IList<IntegralRecord_Info> ToList(DataTable dt)
        {
            // A null table and a table with no rows both return null rather than an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                //创建集合对象
                List<IntegralRecord_Info> list = new List<IntegralRecord_Info>();
                // Rows convert in order, one model each; a bad number or date in any row throws,
                // and no list is returned.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(ToModel(dr));
                }
                // The result is a List typed as IList, so callers may add or remove entries.
                return list;
            }
        }
    }
}
