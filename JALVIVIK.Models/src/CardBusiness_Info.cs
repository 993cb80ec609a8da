/*
 * Maps rows of the CardBusiness_Info table onto objects. Each row is a card business record with
 * merchant, terminal, member and card numbers, money amounts, and business and operation type
 * codes. ToModel copies each column only when the row's table has it, so partial result sets
 * convert without error. ToList runs ToModel over every row in order. Numbers and dates pass
 * through their text form, and an empty text value is skipped, so the property keeps its default.
 */
using System;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;
using System.Data;
using System.Collections.Generic;

namespace JALVIVIK.Models
{
    /// <summary>
    /// ToModel assigns ID, IsEnabled, Remarks and the Create/Modify audit fields, but this class
    /// does not declare them, so they are inherited from AbsModel.
    /// </summary>
    [Serializable]
	[DataContract, TableName("CardBusiness_Info")]
	public class CardBusiness_Info : AbsModel
	{
		#region Model
		/// <summary>
		/// 商户ID
		/// </summary>
		[TableColumn("MerchantID")]
		[DataMember]
		public string MerchantID { set; get; }
		/// <summary>
		/// 终端号
		/// </summary>
		[TableColumn("TerminalNo")]
		[DataMember]
		public string TerminalNo { set; get; }

        /// <summary>
		/// 会员ID
		/// </summary>
		[TableColumn("MemberID")]
		[DataMember]
		public string MemberID { set; get; }

        /// <summary>
        /// 会员卡卡号
        /// </summary>
        [TableColumn("MemberCardNo")]
        [DataMember]
        public string MemberCardNo { set; get; }

        /// <summary>
        /// 业务ID
        /// </summary>
        [ForeignKey("Business_Info", "BusinessName", "ID", "left join", "cb")]
        [TableColumn("BusinessID")]
        [DataMember]
        public string BusinessID { set; get; }

        /// <summary>
        /// 业务类型（1.开卡 2.办卡 3.充值 4.充值补助 5.退卡 6.补卡 7.换卡 8.消费 9.销费退款）
        /// </summary>
        [TableColumn("BusinessType")]
        [DataMember]
        public int? BusinessType { set; get; }
        /// <summary>
        /// 原卡号
        /// </summary>
        [TableColumn("OldCardNo")]
        [DataMember]
        public string OldCardNo { set; get; }


        /// <summary>
		/// 余额
		/// </summary>
		[TableColumn("Balance")]
		[DataMember]
		public decimal? Balance { set; get; }
        /// <summary>
        /// 补助
        /// </summary>
        [TableColumn("Subsidies")]
        [DataMember]
        public decimal? Subsidies { set; get; }

        /// <summary>
        /// 押金
        /// </summary>
        [TableColumn("Deposit")]
        [DataMember]
        public decimal? Deposit { set; get; }

        /// <summary>
        /// 工本费
        /// </summary>
        [TableColumn("CardFee")]
        [DataMember]
        public decimal CardFee { set; get; }


        /// <summary>
        /// 退余额
        /// </summary>
        [TableColumn("RefundBalance")]
        [DataMember]
        public decimal? RefundBalance { set; get; }
        /// <summary>
        /// 退补助
        /// </summary>
        [TableColumn("RefundSubsidies")]
        [DataMember]
        public decimal? RefundSubsidies { set; get; }

        /// <summary>
        /// 退押金
        /// </summary>
        [TableColumn("RefundDeposit")]
        [DataMember]
        public decimal? RefundDeposit { set; get; }


        /// <summary>
        /// 操作类型(0.设卡 1：操作充值 2：操作消费 3：转账转出 4：转账转入 5：现金充值（收银员）)
        /// </summary>
        [TableColumn("OperationType")]
        [DataMember]
        public int? OperationType { set; get; }


        #endregion Model
        /// <summary>
        /// Builds one model from one row. A null row gives a model with every property at its
        /// default rather than null. Each column is guarded by Columns.Contains, so a query that
        /// selects only some columns still converts, and absent columns leave their properties
        /// unset.
        /// </summary>
        public static CardBusiness_Info ToModel(DataRow dr)
        {
            CardBusiness_Info model = new CardBusiness_Info();
            if (dr != null)
            {
                #region

                // A database NULL arrives as DBNull.Value, not null, so this test passes for it
                // and ToString returns an empty string. A NULL ID therefore becomes "" rather than
                // null, and the same holds for every text column below.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }

                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }

                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
                {
                    model.TerminalNo = dr["TerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    model.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                if (dr.Table.Columns.Contains("BusinessID") && dr["BusinessID"] != null)
                {
                    model.BusinessID = dr["BusinessID"].ToString();
                }
                // For numbers, the extra IsNullOrEmpty test is what skips DBNull, because
                // DBNull.Value.ToString() is empty, so BusinessType stays null. int.Parse reads
                // the text form: a stored 3 gives 3, and text that is not an integer throws
                // FormatException.
                if (dr.Table.Columns.Contains("BusinessType") && dr["BusinessType"] != null && !string.IsNullOrEmpty(dr["BusinessType"].ToString()))
                {
                    model.BusinessType = int.Parse(dr["BusinessType"].ToString());
                }

                if (dr.Table.Columns.Contains("OldCardNo") && dr["OldCardNo"] != null)
                {
                    model.OldCardNo = dr["OldCardNo"].ToString();
                }
                // Both ToString and decimal.Parse use the current culture, so the text round-trips
                // within one culture; a stored 12.50 comes back as 12.50m.
                if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && !string.IsNullOrEmpty(dr["Balance"].ToString()))
                {
                    model.Balance = decimal.Parse(dr["Balance"].ToString());
                }
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    model.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }
                if (dr.Table.Columns.Contains("Deposit") && dr["Deposit"] != null && !string.IsNullOrEmpty(dr["Deposit"].ToString()))
                {
                    model.Deposit = decimal.Parse(dr["Deposit"].ToString());
                }
                // CardFee is a non-nullable decimal, so when the column is absent or NULL it keeps
                // 0 instead of null, unlike the other amounts.
                if (dr.Table.Columns.Contains("CardFee") && dr["CardFee"] != null && !string.IsNullOrEmpty(dr["CardFee"].ToString()))
                {
                    model.CardFee = decimal.Parse(dr["CardFee"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundBalance") && dr["RefundBalance"] != null && !string.IsNullOrEmpty(dr["RefundBalance"].ToString()))
                {
                    model.RefundBalance = decimal.Parse(dr["RefundBalance"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundSubsidies") && dr["RefundSubsidies"] != null && !string.IsNullOrEmpty(dr["RefundSubsidies"].ToString()))
                {
                    model.RefundSubsidies = decimal.Parse(dr["RefundSubsidies"].ToString());
                }
                if (dr.Table.Columns.Contains("RefundDeposit") && dr["RefundDeposit"] != null && !string.IsNullOrEmpty(dr["RefundDeposit"].ToString()))
                {
                    model.RefundDeposit = decimal.Parse(dr["RefundDeposit"].ToString());
                }
                if (dr.Table.Columns.Contains("OperationType") && dr["OperationType"] != null && !string.IsNullOrEmpty(dr["OperationType"].ToString()))
                {
                    model.OperationType = int.Parse(dr["OperationType"].ToString());
                }


                // IsEnabled is set from decimal.Parse, so the column must hold numeric text such
                // as 1 or 0, giving 1m or 0m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // DateTime.Parse reads the text that the current culture's ToString produced.
                // Fractions of a second are not in that text, so they are lost: 10:15:30.750 comes
                // back as 10:15:30.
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
        /// Converts every row, keeping table order. A null or row-less table returns null, not an
        /// empty list, so callers must test for null before iterating.
        /// </summary>
        public static IList<CardBusiness_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<CardBusiness_Info> list = new List<CardBusiness_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
