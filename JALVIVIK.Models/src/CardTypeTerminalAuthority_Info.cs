/*
 * Maps rows of the CardTypeTerminalAuthority_Info table, each pairing a card type ID with a
 * terminal number, onto objects. ToModel copies the columns present in the row's table, and ToList
 * applies it row by row.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;

namespace JALVIVIK.Models
{
    [Serializable]
	[DataContract,TableName("CardTypeTerminalAuthority_Info")]
	public class CardTypeTerminalAuthority_Info : AbsModel
	{
		#region Model
		/// <summary>
		/// 卡类型ID
		/// </summary>
		[TableColumn("CardTypeID")]
		[DataMember]
		public string CardTypeID {set;get;}
		/// <summary>
		/// 终端Id
		/// </summary>
		[TableColumn("TerminalNo")]
		[DataMember]
		public string TerminalNo {set;get;}
		#endregion Model
		/// <summary>
		/// A null row gives an empty model. Missing columns are skipped through Columns.Contains,
		/// so a select of just CardTypeID and TerminalNo still converts, leaving ID and the audit
		/// fields unset.
		/// </summary>
		public static CardTypeTerminalAuthority_Info ToModel(DataRow dr)
        {
            CardTypeTerminalAuthority_Info model = new CardTypeTerminalAuthority_Info();
            if (dr != null)
            {
                #region

                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                // A NULL CardTypeID arrives as DBNull and becomes an empty string, not null, so a
                // caller testing only for null will not catch it.
                if (dr.Table.Columns.Contains("CardTypeID") && dr["CardTypeID"] != null)
                {
                    model.CardTypeID = dr["CardTypeID"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }

                // IsEnabled is assigned from decimal.Parse, so the column must hold numeric text.
                // The empty text from DBNull is skipped.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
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

                #endregion
            }
            return model;
        }
        /// <summary>
        /// Returns null for a null or empty table, and otherwise one model per row in row order.
        /// </summary>
        public static IList<CardTypeTerminalAuthority_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<CardTypeTerminalAuthority_Info> list = new List<CardTypeTerminalAuthority_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
