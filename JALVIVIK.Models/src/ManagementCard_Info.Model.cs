/*
 * Turns rows of the management card table into ManagementCard_Info objects, using ToModel for one
 * DataRow and ToList for a whole DataTable. Besides the table's own columns, ToModel also copies
 * Account and AdminName when the row carries them, so a query that includes those columns fills
 * them in the same pass. CardFunctionType and CardSate are read as integers. The other columns,
 * apart from IsEnabled and the dates, stay strings.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Runtime.Serialization;

    /*
    * ManagementCard_Info:管理卡表，记录所有的管理卡(Model)
    */
	[Serializable]
    [DataContract]
    [CP.Attribute.TableName("ManagementCard_Info")]
	public class ManagementCard_Info :AbsModel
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
        /// 卡号
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("CardNo")]
        public string CardNo { get; set; }


        /// <summary>
        /// 卡功能类型 1-IC卡，2-虚拟卡，3-短信卡
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("CardFunctionType")]
        public int? CardFunctionType { get; set; }


        /// <summary>
        /// 卡状态 1-启用，2-停用；默认1
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("CardSate")]
        public int? CardSate { get; set; }


        /// <summary>
        /// 绑定管理员ID
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("AdminID")]
        [CP.Attribute.ForeignKey("Admin_Info", "Account,AdminName", "ID", "left join", "ma")]
        public string AdminID { get; set; }


        /// <summary>
        /// 外键引用
        /// </summary>
        [DataMember]
        public string Account { get; set; }


        /// <summary>
        /// 外键引用
        /// </summary>
        [DataMember]
        public string AdminName { get; set; }


        /// <summary>
        /// Null input gives back a blank ManagementCard_Info. Every assignment below is
        /// independent, so their order does not matter.
        /// </summary>
        public static ManagementCard_Info ToModel(System.Data.DataRow dr)
        {
            ManagementCard_Info model = new ManagementCard_Info();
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
                if (dr.Table.Columns.Contains("CardNo") && dr["CardNo"] != null)
                {
					model.CardNo = dr["CardNo"].ToString();
                }
                // Empty text means NULL and leaves CardFunctionType null; otherwise the text must
                // be an integer, e.g. "2" gives 2.
                if (dr.Table.Columns.Contains("CardFunctionType") && dr["CardFunctionType"] != null && !string.IsNullOrEmpty(dr["CardFunctionType"].ToString()))
				{
                    model.CardFunctionType = int.Parse(dr["CardFunctionType"].ToString());
                }
                if (dr.Table.Columns.Contains("CardSate") && dr["CardSate"] != null && !string.IsNullOrEmpty(dr["CardSate"].ToString()))
				{
                    // The same guard applies to CardSate. A NULL stays null here rather than
                    // taking any default, so code that reads it must handle null.
                    model.CardSate = int.Parse(dr["CardSate"].ToString());
                }
                if (dr.Table.Columns.Contains("AdminID") && dr["AdminID"] != null)
                {
					model.AdminID = dr["AdminID"].ToString();
                }
                // Account and AdminName are read like any other column, so they are filled only
                // when the row's table has columns with exactly these names.
                if (dr.Table.Columns.Contains("Account") && dr["Account"] != null)
                {
					model.Account = dr["Account"].ToString();
                }
                if (dr.Table.Columns.Contains("AdminName") && dr["AdminName"] != null)
                {
					model.AdminName = dr["AdminName"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
				{
                    // IsEnabled goes through decimal.Parse in the current culture, e.g. "1" gives
                    // 1m.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
					model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
				{
                    // The date's default text form drops fractions of a second, so the parsed
                    // value has whole-second precision.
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
            // The model is returned whether or not any column matched.
            return model;
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt">要转换的DataTable</param>
        /// <returns>返回Model</returns>
        public static System.Collections.Generic.IList<ManagementCard_Info> ToList(System.Data.DataTable dt)
        {
            // A null table or one with no rows returns null instead of an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            System.Collections.Generic.List<ManagementCard_Info> types = new System.Collections.Generic.List<ManagementCard_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Conversion keeps row order, and a failing row aborts the whole list.
                types.Add(ToModel(dr));
            }
            return types;
        }
        #endregion
	}
}
