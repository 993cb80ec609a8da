/*
 * Maps rows of the integral policy table into Integral_Info objects. ToModel copies each known
 * column of one DataRow into the matching property, and ToList runs ToModel over every row of a
 * DataTable in order. Columns absent from the row's table are skipped, so a query that selects
 * only some columns yields a model with the rest left unset. Two read-only text properties turn
 * the numeric IntegralType and IntegralMethod codes into display labels, and they are recomputed
 * on every read rather than stored.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Runtime.Serialization;

    /*
    * Integral_Info:积分信息表，记录商户设置的积分政策信息(Model)
    */
	[Serializable]
    [DataContract]
    [CP.Attribute.TableName("Integral_Info")]
	public class Integral_Info :AbsModel
	{
        #region Model Methods

        /// <summary>
        /// 商户ID
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }


        /// <summary>
        /// 卡池类型ID
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("CardTypeID")]
        [CP.Attribute.ForeignKey("CardType_Info", "CardsNo,CardsName", "ID", "left join", "ic")]
        public string CardTypeID { get; set; }


        /// <summary>
        /// 外键引用
        /// </summary>
        [DataMember]
        public string CardsNo { get; set; }


        /// <summary>
        /// 外键引用
        /// </summary>
        [DataMember]
        public string CardsName { get; set; }


        /// <summary>
        /// 积分类型 1-消费，2-其他
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("IntegralType")]
        public int? IntegralType { get; set; }


        /// <summary>
        /// 积分类型 1-消费，2-其他
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        public string IntegralTypeText
        {
            // Only the value 1 yields "消费". Every other value yields "其他", including null when the
            // column was empty, so IntegralType = null reads as "其他".
            get { return this.IntegralType == 1 ? "消费" : "其他"; }
            // The empty private setter gives this DataMember property a set accessor, which
            // DataContractSerializer requires. Any text written during deserialization is
            // discarded, and the label is always derived from IntegralType.
            private set { }
        }


        /// <summary>
        /// 积分描述
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("IntegralDesc")]
        public string IntegralDesc { get; set; }


        /// <summary>
        /// 积分计算类型 1-按比例，2-按定值
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("IntegralMethod")]
        public int? IntegralMethod { get; set; }


        /// <summary>
        /// 积分计算类型 按比例（百分比）、按定值（固定值）
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        public string IntegralMethodText
        {
            // Same rule as IntegralTypeText: 1 gives "按比例", while 2, null or any other value gives
            // "按定值".
            get { return this.IntegralMethod == 1 ? "按比例" : "按定值"; }
            // Empty setter for the same serializer reason as IntegralTypeText; values written
            // during deserialization are dropped.
            private set { }
        }


        /// <summary>
        /// 交易开始金额
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("StartAmount")]
        public decimal? StartAmount { get; set; }


        /// <summary>
        /// 交易结束金额
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("EndAmount")]
        public decimal? EndAmount { get; set; }


        /// <summary>
        /// 积分 （积分类型为消费时，积分值为正整数；积分类型为其它时，积分值为负整数）
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("Integral")]
        public int? Integral { get; set; }


        /// <summary>
        /// Builds one model from a row; a null row returns a new model with no column values copied
        /// instead of throwing. Each column is copied only when the row's table contains it, so
        /// missing columns are silently skipped.
        /// </summary>
        public static Integral_Info ToModel(System.Data.DataRow dr)
        {
            Integral_Info model = new Integral_Info();
            if (dr != null)
            {
                // A database NULL arrives as DBNull.Value, not null, so this check passes and
                // ToString yields an empty string. String columns therefore become "" rather than
                // null when the field is NULL.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
					model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
					model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("CardTypeID") && dr["CardTypeID"] != null)
                {
					model.CardTypeID = dr["CardTypeID"].ToString();
                }
                // Numeric columns add an empty-text check, so a NULL (DBNull, whose text is "")
                // leaves the property null instead of reaching int.Parse. Any non-empty text must
                // be an integer: "2" parses, while "2.0" throws FormatException.
                if (dr.Table.Columns.Contains("IntegralType") && dr["IntegralType"] != null && !string.IsNullOrEmpty(dr["IntegralType"].ToString()))
				{
                    model.IntegralType = int.Parse(dr["IntegralType"].ToString());
                }
                if (dr.Table.Columns.Contains("IntegralDesc") && dr["IntegralDesc"] != null)
                {
					model.IntegralDesc = dr["IntegralDesc"].ToString();
                }
                if (dr.Table.Columns.Contains("IntegralMethod") && dr["IntegralMethod"] != null && !string.IsNullOrEmpty(dr["IntegralMethod"].ToString()))
				{
                    model.IntegralMethod = int.Parse(dr["IntegralMethod"].ToString());
                }
                if (dr.Table.Columns.Contains("StartAmount") && dr["StartAmount"] != null && !string.IsNullOrEmpty(dr["StartAmount"].ToString()))
				{
                    // ToString and decimal.Parse both use the current culture, so the amount
                    // round-trips through text, e.g. 10.50 becomes "10.50" and then 10.50 again.
                    model.StartAmount = decimal.Parse(dr["StartAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("EndAmount") && dr["EndAmount"] != null && !string.IsNullOrEmpty(dr["EndAmount"].ToString()))
				{
                    model.EndAmount = decimal.Parse(dr["EndAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("Integral") && dr["Integral"] != null && !string.IsNullOrEmpty(dr["Integral"].ToString()))
				{
                    model.Integral = int.Parse(dr["Integral"].ToString());
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
				{
                    // IsEnabled is parsed as a decimal, so a stored 1 or 0 becomes 1m or 0m;
                    // nothing here maps it to a boolean.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
					model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
				{
                    // For a DateTime value, the default text form carries whole seconds only, so
                    // 12:30:45.678 becomes 12:30:45 in the model.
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
            // A null row and a row with none of these columns both produce an unfilled model, so
            // the result alone does not tell them apart.
            return model;
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt">要转换的DataTable</param>
        /// <returns>返回Model</returns>
        public static System.Collections.Generic.IList<Integral_Info> ToList(System.Data.DataTable dt)
        {
            // A null table and a table with zero rows both return null rather than an empty list,
            // so callers must check for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            System.Collections.Generic.List<Integral_Info> types = new System.Collections.Generic.List<Integral_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Rows are converted in table order, so list index i matches dt.Rows[i]. A parse
                // failure in any row propagates, and no partial list is returned.
                types.Add(ToModel(dr));
            }
            return types;
        }
        #endregion
	}
}
