/*
 * Maps rows of the CardStatus_Info table onto objects: a merchant's numbered card states, each
 * with a Chinese name, an English name and a display color. ToModel fills only the columns that
 * the row's table contains, so partial selects convert, and ToList applies it to each row. Text
 * columns holding NULL become empty strings. Numeric or date columns holding NULL are skipped and
 * stay null.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;

namespace JALVIVIK.Models
{
    /// <summary>
    /// CardStatus_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract, TableName("CardStatus_Info")]
    public class CardStatus_Info : AbsModel
    {
        #region Model

        /// <summary>
        /// 商户ID
        /// </summary>
        [TableColumn("MerchantID")]
        [DataMember]
        public string MerchantID { set; get; }
        /// <summary>
        /// 状态序号
        /// </summary>
        [TableColumn("StatusNo")]
        [DataMember]
        public int? StatusNo { set; get; }
        /// <summary>
        /// 状态名称
        /// </summary>
        [TableColumn("StatusName")]
        [DataMember]
        public string StatusName { set; get; }
        /// <summary>
        /// 状态英文名称
        /// </summary>
        [TableColumn("StatusEName")]
        [DataMember]
        public string StatusEName { set; get; }

        /// <summary>
		/// 状态颜色
		/// </summary>
		[TableColumn("StatusColor")]
        [DataMember]
        public string StatusColor { set; get; }
        #endregion Model
        /// <summary>
        /// A null row returns a model with all properties at their defaults. Besides the base audit
        /// fields, it also copies OperatorName when that column is present, which the other card
        /// models here do not.
        /// </summary>
        public static CardStatus_Info ToModel(DataRow dr)
        {
            CardStatus_Info model = new CardStatus_Info();
            if (dr != null)
            {
                #region

                // DBNull.Value is not null, so a NULL ID passes this test and becomes an empty
                // string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }

                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }

                // The empty-string test skips DBNull. Otherwise int.Parse needs plain integer
                // text: "2" gives StatusNo 2, and "2.0" throws FormatException.
                if (dr.Table.Columns.Contains("StatusNo") && dr["StatusNo"] != null && !string.IsNullOrEmpty(dr["StatusNo"].ToString()))
                {
                    model.StatusNo = int.Parse(dr["StatusNo"].ToString());
                }
                if (dr.Table.Columns.Contains("StatusName") && dr["StatusName"] != null)
                {
                    model.StatusName = dr["StatusName"].ToString();
                }
                if (dr.Table.Columns.Contains("StatusEName") && dr["StatusEName"] != null)
                {
                    model.StatusEName = dr["StatusEName"].ToString();
                }
                if (dr.Table.Columns.Contains("StatusColor") && dr["StatusColor"] != null)
                {
                    model.StatusColor = dr["StatusColor"].ToString();
                }


                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // DateTime.Parse reads the current-culture text from ToString. That text holds no
                // fractions of a second, so they are dropped.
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
                // OperatorName is not declared in this class, so it is inherited from AbsModel. It
                // is filled only when the source table has a column of that name.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
                #endregion
            }
            return model;
        }
        /// <summary>
        /// Returns null, not an empty list, for a null or row-less table, so callers must check for
        /// null. Otherwise it gives one model per row, in order.
        /// </summary>
        public static IList<CardStatus_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<CardStatus_Info> list = new List<CardStatus_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
