/*
 * Maps rows of the CardLibrary_Info card stock table onto objects, and adds a computed Chinese
 * label for the card state. ToModel reads a fixed set of columns by name, and ToList applies it to
 * each row of a table. ToModel does not check whether a column exists, so the query feeding it
 * must select every column it reads.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;

namespace JALVIVIK.Models
{
    /// <summary>
    /// CardLibrary_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract, TableName("CardLibrary_Info")]
    public class CardLibrary_Info : AbsModel
    {
        #region Model

        /// <summary>
		/// 卡系统编号
		/// </summary>
		[TableColumn("CardSN")]
        [DataMember]
        public string CardSN { set; get; }

        /// <summary>
		/// 卡片序列号
		/// </summary>
		[TableColumn("CardSerialNo")]
        [DataMember]
        public string CardSerialNo { set; get; }


        /// <summary>
		/// 卡号
		/// </summary>
		[TableColumn("CardNo")]
        [DataMember]
        public string CardNo { set; get; }


        /// <summary>
        /// 自定义显示的卡号
        /// </summary>
        [TableColumn("CustomCardNo", false, IdentityInsert = true)]
        [DataMember]
        public int? CustomCardNo { set; get; }




        /// <summary>
        /// （0.未销售 1.已销售 -1.已注销 -2.坏卡）
        /// </summary>
        [TableColumn("CardSate")]
        [DataMember]
        public int? CardSate { set; get; }


        /// <summary>
        /// Display text for CardSate: 0, 1, -1 and -2 map to their labels, and anything else,
        /// including null, gives 未知. It has no setter and neither TableColumn nor DataMember, so
        /// DataContract serialization skips it.
        /// </summary>
        public string CardSateText
        {
            get
            {
                // A null CardSate compares false with every constant here, so it falls through to
                // the final branch.
                if (CardSate == 0)
                {
                    return "未销售";
                }
                else if (CardSate == 1)
                {
                    return "已销售";
                }
                else if (CardSate == -1)
                {
                    return "已注销";
                }
                else if (CardSate == -2)
                {
                    return "坏卡";
                }
                else
                {
                    return "未知";
                }
            }
        }

        /// <summary>
		/// 卡类型
		/// </summary>

		[ForeignKey("DataDictionary_Info", "DictionaryContent", "ID", "left join", "cd")]
		[TableColumn("CardClass")]
		[DataMember]
		public string CardClass {set;get;}

        /// <summary>
        /// This property has no TableColumn or DataMember attribute, and ToModel never assigns it.
        /// After ToModel it stays null, whatever the row holds.
        /// </summary>
        public string DictionaryContent { get; set; }

        #endregion Model
        /// <summary>
        /// Builds a model from a row; a null row gives an empty model. Columns are read without
        /// Columns.Contains, and DataRow's string indexer throws ArgumentException for a name the
        /// table lacks. Every column named below must therefore be present, even if the caller does
        /// not need it.
        /// </summary>
        public static CardLibrary_Info ToModel(DataRow dr)
        {
            CardLibrary_Info model = new CardLibrary_Info();
            if (dr != null)
            {
                #region

                // DBNull passes the null test, so a NULL text column becomes an empty string
                // rather than null.
                if (dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr["CardSN"] != null)
                {
                    model.CardSN = dr["CardSN"].ToString();
                }
                if (dr["CardSerialNo"] != null)
                {
                    model.CardSerialNo = dr["CardSerialNo"].ToString();
                }
                if (dr["CardNo"] != null)
                {
                    model.CardNo = dr["CardNo"].ToString();
                }
                // For numbers, the empty-string test is what skips DBNull, so a NULL CustomCardNo
                // stays null. Other text must be a plain integer for int.Parse.
                if (dr["CustomCardNo"] != null && !string.IsNullOrEmpty(dr["CustomCardNo"].ToString()))
                {
                    model.CustomCardNo = int.Parse(dr["CustomCardNo"].ToString());
                }

                if (dr["CardSate"] != null && !string.IsNullOrEmpty(dr["CardSate"].ToString()))
                {
                    model.CardSate = int.Parse(dr["CardSate"].ToString());
                }
                if (dr["CardClass"] != null)
                {
                    model.CardClass = dr["CardClass"].ToString();
                }


                if (dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr["Remarks"] != null)
                {
                    model.Remarks = dr["Remarks"].ToString();
                }

                #endregion
            }
            return model;
        }
        /// <summary>
        /// Returns null for a null or empty table, and otherwise one model per row in row order.
        /// </summary>
        public static IList<CardLibrary_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<CardLibrary_Info> list = new List<CardLibrary_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
