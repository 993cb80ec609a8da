/*
 * Holds one merchant's payment configuration as a flat set of string properties and builds
 * instances from ADO.NET query results. ToModel copies each known column of a DataRow into the
 * matching property. It checks the row's schema first, so a query that selects only some columns
 * still maps without an exception. ToList runs ToModel over every row of a DataTable. The payment
 * fields are copied as text, while the audit fields inherited from AbsModel (IsEnabled,
 * CreateDate, ModifyDate) are parsed from their text form.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
	/// <summary>
	/// PaymentParameters_Info
	/// </summary>
	[Serializable]
	[DataContract]
    [TableNameAttribute("PaymentParameters_Info")]
	public class PaymentParameters_Info : AbsModel
	{
        /// <summary>
        /// Leaves every property null; ToModel starts from this state and sets only the columns the
        /// row actually has, so any other property stays null.
        /// </summary>
        public PaymentParameters_Info() 
		{}


        #region Model
        /// <summary>
        /// Read from the MerchantID column as plain text, with no format or length check anywhere
        /// in this class.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { set; get; }
        /// <summary>
        /// WeChatAppID starts the WeChat-prefixed group that runs through WeChatNotify_Url; like
        /// every payment property here each is a string copied verbatim, so an absent column leaves
        /// it null while a DBNull cell leaves it as an empty string.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("WeChatAppID")]
        public string WeChatAppID { set; get; }
        [DataMember]
        [TableColumnAttribute("WeChatMchID")]
        public string WeChatMchID { set; get; }
        [DataMember]
        [TableColumnAttribute("WeChatKey")]
        public string WeChatKey { set; get; }
        [DataMember]
        [TableColumnAttribute("WeChatAppSecret")]
        public string WeChatAppSecret { set; get; }
        /// <summary>
        /// Only the path text is stored; this class neither opens nor checks the file it names.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("WeChatSslcert_Path")]
        public string WeChatSslcert_Path { set; get; }
        [DataMember]
        [TableColumnAttribute("WeChatNotify_Url")]
        public string WeChatNotify_Url { set; get; }
        /// <summary>
        /// The key properties hold their text exactly as the row returns it; ToModel does no
        /// trimming or decoding, so whitespace or line breaks stored in the column survive
        /// unchanged.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Alipay_public_key")]
        public string Alipay_public_key { set; get; }
        [DataMember]
        [TableColumnAttribute("Merchant_private_key")]
        public string Merchant_private_key { set; get; }
        [DataMember]
        [TableColumnAttribute("Merchant_public_key")]
        public string Merchant_public_key { set; get; }
        [DataMember]
        [TableColumnAttribute("Alipay_AliappId")]
        public string Alipay_AliappId { set; get; }
        [DataMember]
        [TableColumnAttribute("Alipay_Pid")]
        public string Alipay_Pid { set; get; }
        /// <summary>
        /// SweepingMerchantNo, SweepingTerminalNo and SweepingUrl are kept as strings, so a number
        /// stored with leading zeros such as 0012 keeps them.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("SweepingMerchantNo")]
        public string SweepingMerchantNo { set; get; }
        [DataMember]
        [TableColumnAttribute("SweepingTerminalNo")]
        public string SweepingTerminalNo { set; get; }
        [DataMember]
        [TableColumnAttribute("SweepingUrl")]
        public string SweepingUrl { set; get; }
		/// <summary>
		/// The SaoBei-prefixed properties follow the same rule: plain strings, null when the column
		/// is absent, empty when the cell is DBNull.
		/// </summary>
		[DataMember]
        [TableColumnAttribute("SaoBeiMerchantNo")]
		public string SaoBeiMerchantNo { set; get; }
		[DataMember]
        [TableColumnAttribute("SaoBeiTerminalNo")]
		public string SaoBeiTerminalNo { set; get; }
		[DataMember]
        [TableColumnAttribute("SaoBeiKey")]
		public string SaoBeiKey { set; get; }
		[DataMember]
        [TableColumnAttribute("SaoBei_inst_no")]
		public string SaoBei_inst_no { set; get; }
        #endregion Model

        #region Help


        /// <summary>
        /// 将DataRow中的值赋予Model中对应的属性
        /// </summary>
        /// <param name="dr">数据行</param>
        public static PaymentParameters_Info ToModel(DataRow dr)
        {
            // A new instance is returned even when dr is null, so callers always get a non-null
            // object; with a null row every property keeps its default.
            PaymentParameters_Info model = new PaymentParameters_Info();
            if (dr != null)
            {
                // Columns.Contains guards each read because indexing a DataRow by a name its table
                // lacks throws ArgumentException. The != null test does not exclude DBNull, so a
                // NULL cell passes and becomes an empty string through DBNull.ToString().
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("WeChatAppID") && dr["WeChatAppID"] != null)
                {
                    model.WeChatAppID = dr["WeChatAppID"].ToString();
                }
                if (dr.Table.Columns.Contains("WeChatMchID") && dr["WeChatMchID"] != null)
                {
                    model.WeChatMchID = dr["WeChatMchID"].ToString();
                }
                if (dr.Table.Columns.Contains("WeChatKey") && dr["WeChatKey"] != null)
                {
                    model.WeChatKey = dr["WeChatKey"].ToString();
                }
                if (dr.Table.Columns.Contains("WeChatAppSecret") && dr["WeChatAppSecret"] != null)
                {
                    model.WeChatAppSecret = dr["WeChatAppSecret"].ToString();
                }
                if (dr.Table.Columns.Contains("WeChatSslcert_Path") && dr["WeChatSslcert_Path"] != null)
                {
                    model.WeChatSslcert_Path = dr["WeChatSslcert_Path"].ToString();
                }
                if (dr.Table.Columns.Contains("WeChatNotify_Url") && dr["WeChatNotify_Url"] != null)
                {
                    model.WeChatNotify_Url = dr["WeChatNotify_Url"].ToString();
                }
                if (dr.Table.Columns.Contains("Alipay_public_key") && dr["Alipay_public_key"] != null)
                {
                    model.Alipay_public_key = dr["Alipay_public_key"].ToString();
                }
                if (dr.Table.Columns.Contains("Merchant_private_key") && dr["Merchant_private_key"] != null)
                {
                    model.Merchant_private_key = dr["Merchant_private_key"].ToString();
                }
                if (dr.Table.Columns.Contains("Merchant_public_key") && dr["Merchant_public_key"] != null)
                {
                    model.Merchant_public_key = dr["Merchant_public_key"].ToString();
                }
                if (dr.Table.Columns.Contains("Alipay_AliappId") && dr["Alipay_AliappId"] != null)
                {
                    model.Alipay_AliappId = dr["Alipay_AliappId"].ToString();
                }
                if (dr.Table.Columns.Contains("Alipay_Pid") && dr["Alipay_Pid"] != null)
                {
                    model.Alipay_Pid = dr["Alipay_Pid"].ToString();
                }
                if (dr.Table.Columns.Contains("SweepingMerchantNo") && dr["SweepingMerchantNo"] != null)
                {
                    model.SweepingMerchantNo = dr["SweepingMerchantNo"].ToString();
                }
                if (dr.Table.Columns.Contains("SweepingTerminalNo") && dr["SweepingTerminalNo"] != null)
                {
                    model.SweepingTerminalNo = dr["SweepingTerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("SweepingUrl") && dr["SweepingUrl"] != null)
                {
                    model.SweepingUrl = dr["SweepingUrl"].ToString();
                }
                if (dr.Table.Columns.Contains("SaoBeiMerchantNo") && dr["SaoBeiMerchantNo"] != null)
                {
                    model.SaoBeiMerchantNo = dr["SaoBeiMerchantNo"].ToString();
                }
                if (dr.Table.Columns.Contains("SaoBeiTerminalNo") && dr["SaoBeiTerminalNo"] != null)
                {
                    model.SaoBeiTerminalNo = dr["SaoBeiTerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("SaoBeiKey") && dr["SaoBeiKey"] != null)
                {
                    model.SaoBeiKey = dr["SaoBeiKey"].ToString();
                }
                if (dr.Table.Columns.Contains("SaoBei_inst_no") && dr["SaoBei_inst_no"] != null)
                {
                    model.SaoBei_inst_no = dr["SaoBei_inst_no"].ToString();
                }
                // Parsed fields add a != "" test so a DBNull cell, whose ToString is empty, leaves
                // IsEnabled untouched instead of reaching decimal.Parse, which throws
                // FormatException on empty text. A cell holding 1 becomes "1" and parses to 1m;
                // non-numeric text still throws and aborts the whole row.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "")
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // The date cell is turned into text and parsed back; ToString and DateTime.Parse
                // both use the current thread culture, so the text they exchange normally matches,
                // and a DBNull cell leaves CreateDate unset.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "")
                {
                    model.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "")
                {
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    model.Remarks = dr["Remarks"].ToString();
                }
            }
            // Columns in the row that this method does not name are ignored.
            return model;
        }
        /// <summary>
        /// 将DataTable转换成List集合
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <returns></returns>
        public static IList<PaymentParameters_Info> ToList(DataTable dt)
        {
            // A null table and a table with zero rows both give null rather than an empty list, so
            // callers must null-check before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                var modelList = new List<PaymentParameters_Info>();
                // Rows map one-to-one in table order; a row that fails to parse throws out of
                // ToList and no partial list is returned.
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }
                return modelList;
            }
        }

        #endregion
	}
}
