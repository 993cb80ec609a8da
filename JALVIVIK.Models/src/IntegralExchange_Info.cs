/*
 * Converts IntegralExchange_Info rows into models; each row is keyed by GiftID and MemberID and
 * carries an Integral count, ExchangeReason text and three reserved text columns. ToList hands
 * every DataTable row to ToModel, which copies a column only if the row's table has it. The
 * ForeignKey attributes on GiftID and MemberID name fields that match the untagged GiftNo,
 * GiftName and member properties, but ToModel reads none of those. Objects it builds therefore
 * have them null, and OperatorName is not read either.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 积分兑换对象类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("IntegralExchange_Info")]
    public class IntegralExchange_Info : AbsModel
    {
        #region Agent Generated Code

        /// <summary>
        /// 商家Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// 礼品Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("GiftID")]
        [JALVIVIK.Attribute.ForeignKey("Gift_Info", "GiftNo,GiftName", "ID", "left join", "ig")]
        public string GiftID { get; set; }

        /// <summary>
        /// 礼品编码
        /// </summary>
        [DataMember]
        public string GiftNo { get; set; }

        /// <summary>
        /// 礼品名称
        /// </summary>
        [DataMember]
        public string GiftName { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MemberID")]
        [JALVIVIK.Attribute.ForeignKey("Member_Info", "MemberNo,MemberName,MemberCardNo,MemberCardSN", "ID", "left join", "im")]
        public string MemberID { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        [DataMember]
        public string MemberNo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        [DataMember]
        public string MemberName { get; set; }

        /// <summary>
        /// 会员卡编码
        /// </summary>
        [DataMember]
        public string MemberCardNo { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        [DataMember]
        public string MemberCardSN { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Integral")]
        public Int32? Integral { get; set; }

        /// <summary>
        /// 兑换原因
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ExchangeReason")]
        public string ExchangeReason { get; set; }

        /// <summary>
        /// 预留字段1
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }

        /// <summary>
        /// 预留字段2
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }

        /// <summary>
        /// 预留字段3
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }

        #endregion

        /// <summary>
        /// DataRow对象转化IntegralExchange_Info对象
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>IntegralExchange_Info对象</returns>
        public static IntegralExchange_Info ToModel(DataRow dr)
        {
            //实例化一个IntegralExchange_Info对象
            IntegralExchange_Info mod = new IntegralExchange_Info();
            // A null row yields an object with all properties at their defaults instead of a null
            // result.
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
                // Only the ID columns are read here; the gift and member fields named by the
                // attributes stay unset even when the query returns them.
                if (dr.Table.Columns.Contains("GiftID") && dr["GiftID"] != null)
                {
                    mod.GiftID = dr["GiftID"].ToString();
                }
                // A NULL MemberID becomes "" through DBNull.ToString, while an absent column
                // leaves null.
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    mod.MemberID = dr["MemberID"].ToString();
                }
                // The empty test guards int.Parse against DBNull. "50" becomes 50, "-50" also
                // parses because int.Parse accepts a leading sign, and "50.5" throws.
                if (dr.Table.Columns.Contains("Integral") && dr["Integral"] != null && !string.IsNullOrEmpty(dr["Integral"].ToString()))
                {
                    mod.Integral = int.Parse(dr["Integral"].ToString());
                }
                if (dr.Table.Columns.Contains("ExchangeReason") && dr["ExchangeReason"] != null)
                {
                    mod.ExchangeReason = dr["ExchangeReason"].ToString();
                }
                // The three reserved columns are plain strings copied unchanged; a NULL value
                // gives "".
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                {
                    mod.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                {
                    mod.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
                {
                    mod.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }
                // IsEnabled is parsed as a decimal under the current culture, so "1" gives 1m;
                // blank input keeps the inherited default.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    mod.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());//是否，是：1，否：0
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    mod.CreateBy = dr["CreateBy"].ToString();//创建人
                }
                // A DateTime passes through its current-culture default text, which drops
                // fractions of a second, and a NULL date is skipped.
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
            }
            //返回实例化的对象
            return mod;
        }

        /// <summary>
        /// 把DataTable对象转换为IntegralExchange_Info实体集合
        /// </summary>
        /// <param name="dt">DataTable</param>
        public static IList<IntegralExchange_Info> ToList(DataTable dt)
        {
            // Returns null for a null or zero-row table, so callers that need an empty collection
            // must substitute one.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                //创建集合对象
                List<IntegralExchange_Info> list = new List<IntegralExchange_Info>();
                // Each row maps to one entry in row order. A parse failure in any row throws out
                // of the loop, and no partial list is returned.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(ToModel(dr));
                }
                return list;
            }
        }
    }
}
