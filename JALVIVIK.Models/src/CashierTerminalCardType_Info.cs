/*
 * Maps rows of the CashierTerminalCardType_Info table onto a serializable model that links a
 * merchant, a terminal (by ID and by code) and a card type ID, plus the inherited audit fields.
 * ToModel copies each column from a DataRow only if the table has it. ToList maps a whole
 * DataTable through ToModel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 实体类CashierTerminalCardType_Info
    /// </summary>	
    [Serializable]
    [DataContract]
    [TableName("CashierTerminalCardType_Info")]
    public class CashierTerminalCardType_Info : AbsModel
    {
        #region Model
        /// <summary>
        /// All four link columns are strings, so ToModel copies them as text without parsing. A
        /// DBNull cell becomes "" rather than null.
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [TableColumn("TerminalID")]
        public string TerminalID { get; set; }
        [DataMember]
        [TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }
        [DataMember]
        [TableColumn("CardTypeID")]
        public string CardTypeID { get; set; }
        #endregion

        /// <summary>
        /// A null row gives a model with every property unset. Column checks let a partial result
        /// set map without an exception. Only IsEnabled, CreateDate and ModifyDate are parsed here,
        /// and each is parsed only when its cell text is non-empty.
        /// </summary>
        public static CashierTerminalCardType_Info ToModel(DataRow dr)
        {
            CashierTerminalCardType_Info model = new CashierTerminalCardType_Info();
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
                if (dr.Table.Columns.Contains("TerminalID") && dr["TerminalID"] != null)
                {
                    model.TerminalID = dr["TerminalID"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    model.TerminalCode = dr["TerminalCode"].ToString();
                }
                if (dr.Table.Columns.Contains("CardTypeID") && dr["CardTypeID"] != null)
                {
                    model.CardTypeID = dr["CardTypeID"].ToString();
                }
                // IsEnabled is an inherited decimal. The empty-text check skips DBNull, and
                // non-numeric text throws FormatException from decimal.Parse.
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
            }
            return model;
        }

        /// <summary>
        /// Null or zero-row input returns null, not an empty list, so callers must check for it.
        /// Otherwise it returns one model per row, keeping row order.
        /// </summary>
        public static IList<CashierTerminalCardType_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<CashierTerminalCardType_Info> list = new List<CashierTerminalCardType_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
