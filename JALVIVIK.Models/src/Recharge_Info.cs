/*
 * Maps one row of the Recharge_Info table to an object that can be serialized as a data contract.
 * Each stored column is a nullable or string property tagged with TableColumn. ForeignKey
 * attributes on MemberID, BusinessID, RechargeType, CardType, PayType and OrderID name another
 * table, the columns to take from it (some renamed with "as"), the key column "ID", the text "left
 * join" and a short alias. Those renamed columns match the untagged display properties further
 * down. ToModel copies whichever columns a DataRow actually has into a new instance. ToList runs
 * ToModel over every row of a DataTable.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Recharge_Info
    /// </summary>
    [Serializable, DataContract]
    [TableName("Recharge_Info")]
    public class Recharge_Info : AbsModel
    {
        #region Properties

        /// <summary>
        /// MerchantID
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }

        /// <summary>
        /// MemberID
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        [ForeignKey("Member_Info", "MemberNo,MemberName,MemberCardSN,MemberState,ReservedFieldsFri as ReservedFieldsFriM", "ID", "left join", "rm")]
        public string MemberID { get; set; }

        /// <summary>
        /// MemberCardNo
        /// </summary>
        [DataMember]
        [TableColumn("MemberCardNo")]
        public string MemberCardNo { get; set; }

        /// <summary>
        /// TerminalNo
        /// </summary>
        [DataMember]
        [TableColumn("TerminalNo")]
        public string TerminalNo { get; set; }

        /// <summary>
        /// TerminalCode
        /// </summary>
        [DataMember]
        [TableColumn("TerminalCode")]
        public string TerminalCode { get; set; }

        /// <summary>
        /// BusinessID
        /// </summary>
        [DataMember]
        [TableColumn("BusinessID")]
        [ForeignKey("Business_Info", "BusinessName", "ID", "left join", "rb")]
        public string BusinessID { get; set; }

        /// <summary>
        /// Amount
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount { get; set; }

        /// <summary>
        /// ReceiptsAmount
        /// </summary>
        [DataMember]
        [TableColumn("ReceiptsAmount")]
        public decimal? ReceiptsAmount { get; set; }

        /// <summary>
        /// Times
        /// </summary>
        [DataMember]
        [TableColumn("Times")]
        public int? Times { get; set; }

        /// <summary>
        /// ServiceFee
        /// </summary>
        [DataMember]
        [TableColumn("ServiceFee")]
        public decimal? ServiceFee { get; set; }

        /// <summary>
        /// Balance
        /// </summary>
        [DataMember]
        [TableColumn("Balance")]
        public decimal? Balance { get; set; }

        /// <summary>
        /// Subsidies
        /// </summary>
        [DataMember]
        [TableColumn("Subsidies")]
        public decimal? Subsidies { get; set; }

        /// <summary>
        /// GiftBalance
        /// </summary>
        [DataMember]
        [TableColumn("GiftBalance")]
        public decimal? GiftBalance { get; set; }

        /// <summary>
        /// SurplusTimes
        /// </summary>
        [DataMember]
        [TableColumn("SurplusTimes")]
        public int? SurplusTimes { get; set; }

        /// <summary>
        /// RechargeTime
        /// </summary>
        [DataMember]
        [TableColumn("RechargeTime")]
        public DateTime? RechargeTime { get; set; }

        /// <summary>
        /// ChargeType
        /// </summary>
        [DataMember]
        [TableColumn("ChargeType")]
        public int? ChargeType { get; set; }

        /// <summary>
        /// RechargeType
        /// </summary>
        [DataMember]
        [TableColumn("RechargeType")]
        [ForeignKey("DataDictionary_Info", "Node as RechargeTypeNode,DictionaryContent as RechargeTypeContent", "ID", "left join", "rdr")]
        public string RechargeType { get; set; }

        /// <summary>
        /// RechargeModel
        /// </summary>
        [DataMember]
        [TableColumn("RechargeModel")]
        public int? RechargeModel { get; set; }

        /// <summary>
        /// CardType
        /// </summary>
        [DataMember]
        [TableColumn("CardType")]
        [ForeignKey("CardType_Info", "CardsName", "ID", "left join", "rc")]
        public string CardType { get; set; }

        /// <summary>
        /// SerialNo
        /// </summary>
        [DataMember]
        [TableColumn("SerialNo")]
        public int? SerialNo { get; set; }

        /// <summary>
        /// RequestTime
        /// </summary>
        [DataMember]
        [TableColumn("RequestTime")]
        public string RequestTime { get; set; }

        /// <summary>
        /// IsGreyRecord
        /// </summary>
        [DataMember]
        [TableColumn("IsGreyRecord")]
        public int? IsGreyRecord { get; set; }

        /// <summary>
        /// PayType
        /// </summary>
        [DataMember]
        [TableColumn("PayType")]
        [ForeignKey("DataDictionary_Info", "Node as PayTypeNode,DictionaryContent as PayTypeContent", "ID", "left join", "rdp")]
        public string PayType { get; set; }

        /// <summary>
        /// BusinessType
        /// </summary>
        [DataMember]
        [TableColumn("BusinessType")]
        public string BusinessType { get; set; }

        /// <summary>
        /// OrderID
        /// </summary>
        [DataMember]
        [TableColumn("OrderID")]
        [ForeignKey("NetRecharge_Info", "OrderNo,Amount as PayAmount,PayState,PayOrderNo,PayTime", "ID", "left join", "rn")]
        public string OrderID { get; set; }

        /// <summary>
        /// TerminalType
        /// </summary>
        [DataMember]
        [TableColumn("TerminalType")]
        public int? TerminalType { get; set; }

        /// <summary>
        /// ReservedFieldsFri
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }

        /// <summary>
        /// ReservedFieldsSec
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }

        /// <summary>
        /// ReservedFieldsThri
        /// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }

        //显示列
        /// <summary>
        /// BusinessName
        /// </summary>
        //business_info
        [DataMember]
        public string BusinessName { set; get; }

        ////DataDictionary 
        [DataMember]
        public int RechargeTypeNode { set; get; }

        /// <summary>
        /// Holds the DictionaryContent column that the RechargeType ForeignKey renames to
        /// RechargeTypeContent; ToModel never sets it, so it is only filled by code that maps
        /// joined results some other way.
        /// </summary>
        [DataMember]
        public string RechargeTypeContent { set; get; }

        /// <summary>
        /// Plain int rather than int?, so it reads 0 when nothing sets it; ToModel does not set it,
        /// and neither does anything else shown here.
        /// </summary>
        [DataMember]
        public int PayTypeNode { set; get; }

        /// <summary>
        /// Receives DictionaryContent renamed as PayTypeContent by the PayType ForeignKey, which
        /// uses alias "rdp" so it stays apart from the RechargeType lookup on the same
        /// DataDictionary_Info table (alias "rdr").
        /// </summary>
        [DataMember]
        public string PayTypeContent { set; get; }

        /// <summary>
        /// CardsName
        /// </summary>
        //CardType_Info
        [DataMember]
        public string CardsName { set; get; }

        /// <summary>
        /// OrderNo
        /// </summary>
        // NetRecharge_Info
        [DataMember]
        public string OrderNo { set; get; }

        /// <summary>
        /// PayAmount
        /// </summary>
        [DataMember]
        public decimal PayAmount { set; get; }

        /// <summary>
        /// PayState
        /// </summary>
        [DataMember]
        public int PayState { set; get; }

        /// <summary>
        /// PayOrderNo
        /// </summary>
        [DataMember]
        public string PayOrderNo { set; get; }

        /// <summary>
        /// PayTime
        /// </summary>
        [DataMember]
        public DateTime? PayTime { set; get; }

        //member
        /// <summary>
        /// MemberNo
        /// </summary>
        [DataMember]
        public string MemberNo { set; get; }

        /// <summary>
        /// MemberName
        /// </summary>
        [DataMember]
        public string MemberName { set; get; }

        /// <summary>
        /// MemberCardSN
        /// </summary>
        [DataMember]
        public string MemberCardSN { set; get; }

        /// <summary>
        /// MemberState
        /// </summary>
        [DataMember]
        public int MemberState { set; get; }

        /// <summary>
        /// ReservedFieldsFri
        /// </summary>
        [DataMember]
        public string ReservedFieldsFriM { set; get; }

        #endregion

        /// <summary>
        /// 将DataRow转换Model对象
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>Recharge_Info</returns>
        public static Recharge_Info ToModel(DataRow dr)
        {
            // The instance is created before the null check, so a null row gives an object with
            // every property at its default rather than a null reference.
            Recharge_Info entity = new Recharge_Info();
            // Everything below runs only for a real row; with a null row the method goes straight
            // to returning the empty entity.
            if (dr != null)
            {
                // Columns.Contains comes first because reading a missing column by name through
                // the DataRow indexer throws; with the check, a query that omits a column just
                // leaves that property unset. The != null test does not screen out database NULL,
                // which the indexer returns as DBNull.Value, so such a value gets through.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    // ID is not declared in this class, so this assigns the inherited member; a
                    // NULL ID becomes the empty string, because DBNull.Value.ToString() returns
                    // "".
                    entity.ID = dr["ID"].ToString();
                }

                // String columns follow one pattern: present and not a null reference means assign
                // ToString(). A NULL MerchantID therefore ends up as "" instead of staying null.
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    entity.MerchantID = dr["MerchantID"].ToString();
                }

                // MemberID is the value the Member_Info ForeignKey pairs with that table's ID;
                // only the raw ID is copied here, not the member's name, number, card or state.
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    entity.MemberID = dr["MemberID"].ToString();
                }

                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    entity.MemberCardNo = dr["MemberCardNo"].ToString();
                }

                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    entity.TerminalNo = dr["TerminalNo"].ToString();
                }

                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
                {
                    entity.TerminalCode = dr["TerminalCode"].ToString();
                }

                // BusinessID is the key for the Business_Info lookup (alias "rb"); BusinessName
                // itself is not read from the row by this method.
                if (dr.Table.Columns.Contains("BusinessID") && dr["BusinessID"] != null)
                {
                    entity.BusinessID = dr["BusinessID"].ToString();
                }

                // Numeric columns get an extra IsNullOrEmpty test, so a NULL cell, whose text is
                // "", leaves Amount null instead of reaching decimal.Parse and throwing. Example:
                // a cell holding 25.00 gives the text "25.00", which parses back to 25.00m; both
                // steps use the current culture. Text that is not a number throws FormatException.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    entity.Amount = decimal.Parse(dr["Amount"].ToString());
                }

                if (dr.Table.Columns.Contains("ReceiptsAmount") && dr["ReceiptsAmount"] != null && !string.IsNullOrEmpty(dr["ReceiptsAmount"].ToString()))
                {
                    entity.ReceiptsAmount = decimal.Parse(dr["ReceiptsAmount"].ToString());
                }

                // int.Parse works on the cell's text, so a non-integer value throws, and a number
                // beyond int range, such as 3000000000, throws OverflowException.
                if (dr.Table.Columns.Contains("Times") && dr["Times"] != null && !string.IsNullOrEmpty(dr["Times"].ToString()))
                {
                    entity.Times = int.Parse(dr["Times"].ToString());
                }

                if (dr.Table.Columns.Contains("ServiceFee") && dr["ServiceFee"] != null && !string.IsNullOrEmpty(dr["ServiceFee"].ToString()))
                {
                    entity.ServiceFee = decimal.Parse(dr["ServiceFee"].ToString());
                }

                // Balance, Subsidies and GiftBalance are each parsed on their own; the method
                // never checks how they relate to Amount or to each other.
                if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && !string.IsNullOrEmpty(dr["Balance"].ToString()))
                {
                    entity.Balance = decimal.Parse(dr["Balance"].ToString());
                }

                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    entity.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }

                if (dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && !string.IsNullOrEmpty(dr["GiftBalance"].ToString()))
                {
                    entity.GiftBalance = decimal.Parse(dr["GiftBalance"].ToString());
                }

                // SurplusTimes follows the same rule as Times: NULL leaves it null, and anything
                // else must parse as an int.
                if (dr.Table.Columns.Contains("SurplusTimes") && dr["SurplusTimes"] != null && !string.IsNullOrEmpty(dr["SurplusTimes"].ToString()))
                {
                    entity.SurplusTimes = int.Parse(dr["SurplusTimes"].ToString());
                }

                // The date is turned into text and parsed back with DateTime.Parse. Both steps use
                // the current culture, so a DateTime cell turns into text that DateTime.Parse
                // reads back. Precision finer than the printed text, such as milliseconds, is
                // lost.
                if (dr.Table.Columns.Contains("RechargeTime") && dr["RechargeTime"] != null && !string.IsNullOrEmpty(dr["RechargeTime"].ToString()))
                {
                    entity.RechargeTime = DateTime.Parse(dr["RechargeTime"].ToString());
                }

                if (dr.Table.Columns.Contains("ChargeType") && dr["ChargeType"] != null && !string.IsNullOrEmpty(dr["ChargeType"].ToString()))
                {
                    entity.ChargeType = int.Parse(dr["ChargeType"].ToString());
                }

                // RechargeType stays a string key for the DataDictionary_Info lookup; a NULL value
                // becomes "" rather than null.
                if (dr.Table.Columns.Contains("RechargeType") && dr["RechargeType"] != null)
                {
                    entity.RechargeType = dr["RechargeType"].ToString();
                }

                // RechargeModel and ChargeType are integer codes; they are copied as numbers with
                // no mapping to names here.
                if (dr.Table.Columns.Contains("RechargeModel") && dr["RechargeModel"] != null && !string.IsNullOrEmpty(dr["RechargeModel"].ToString()))
                {
                    entity.RechargeModel = int.Parse(dr["RechargeModel"].ToString());
                }

                // CardType is the key matched against CardType_Info.ID by its ForeignKey; only the
                // key is copied, and CardsName stays unset.
                if (dr.Table.Columns.Contains("CardType") && dr["CardType"] != null)
                {
                    entity.CardType = dr["CardType"].ToString();
                }

                // SerialNo is nullable, so a NULL cell leaves it null; a SerialNo of 0 is kept as
                // 0.
                if (dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && !string.IsNullOrEmpty(dr["SerialNo"].ToString()))
                {
                    entity.SerialNo = int.Parse(dr["SerialNo"].ToString());
                }

                // RequestTime is declared as a string, so its text is copied without being parsed
                // as a date.
                if (dr.Table.Columns.Contains("RequestTime") && dr["RequestTime"] != null)
                {
                    entity.RequestTime = dr["RequestTime"].ToString();
                }

                // IsGreyRecord is stored as an int? code and parsed like the other integers; NULL
                // leaves it null.
                if (dr.Table.Columns.Contains("IsGreyRecord") && dr["IsGreyRecord"] != null && !string.IsNullOrEmpty(dr["IsGreyRecord"].ToString()))
                {
                    entity.IsGreyRecord = int.Parse(dr["IsGreyRecord"].ToString());
                }

                // PayType is copied as the raw key for the second DataDictionary_Info lookup;
                // PayTypeNode and PayTypeContent are not filled here.
                if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null)
                {
                    entity.PayType = dr["PayType"].ToString();
                }

                if (dr.Table.Columns.Contains("BusinessType") && dr["BusinessType"] != null)
                {
                    entity.BusinessType = dr["BusinessType"].ToString();
                }

                // OrderID links to NetRecharge_Info; the joined OrderNo, PayAmount, PayState,
                // PayOrderNo and PayTime are not read by this method.
                if (dr.Table.Columns.Contains("OrderID") && dr["OrderID"] != null)
                {
                    entity.OrderID = dr["OrderID"].ToString();
                }

                // TerminalType is the only terminal field parsed as a number; TerminalNo and
                // TerminalCode above are copied as text.
                if (dr.Table.Columns.Contains("TerminalType") && dr["TerminalType"] != null && !string.IsNullOrEmpty(dr["TerminalType"].ToString()))
                {
                    entity.TerminalType = int.Parse(dr["TerminalType"].ToString());
                }

                // The three reserved columns are copied as text. ReservedFieldsFriM, the member
                // table's copy under a new name, is left untouched.
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                {
                    entity.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }

                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                {
                    entity.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }

                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
                {
                    entity.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }

                // IsEnabled and the audit fields below are not declared in this class, so they are
                // inherited. IsEnabled is filled with decimal.Parse, so its cell text must read as
                // a number; for example "1" gives 1m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    entity.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }

                // CreateBy uses the string pattern, so a NULL creator becomes "".
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    entity.CreateBy = dr["CreateBy"].ToString();
                }

                // CreateDate uses the same text round trip as RechargeTime; a NULL or empty value
                // leaves the inherited property unassigned.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    entity.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }

                // ModifyBy is text: a NULL value becomes "", and a missing column leaves it unset.
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    entity.ModifyBy = dr["ModifyBy"].ToString();
                }

                // ModifyDate is parsed only when its text is not empty, so a row that was never
                // modified keeps the default.
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    entity.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }

                // Remarks is text and follows the string rule, so a NULL value becomes "".
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    entity.Remarks = dr["Remarks"].ToString();
                }
            }
            // Callers always get an instance back, never null, even for a null row; they cannot
            // tell a null row apart from a row with no matching columns.
            return entity;
        }

        /// <summary>
        /// 将DataTable转换为实体列表
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns></returns>
        public static IList<Recharge_Info> ToList(DataTable dt)
        {
            // A missing or empty table returns null rather than an empty list, so callers must
            // check for null before they loop.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            // A concrete List is built and handed back as IList.
            IList<Recharge_Info> list = new List<Recharge_Info>();
            // Rows are visited in the table's own order, and the list keeps that order, one entity
            // per row.
            foreach (DataRow dr in dt.Rows)
            {
                // Each row goes through ToModel, so any parse exception there stops the whole
                // conversion and no partial list is returned.
                list.Add(Recharge_Info.ToModel(dr));
            }
            // The list has the same number of items as dt.Rows.Count.
            return list;
        }
    }
}
