/*
 * Maps rows of the delivery-to-organization link table into MealDeliveryOrg_Info objects, each
 * holding a MealDeliveryID and an OrgID as strings. ToModel fills one object from a DataRow and
 * skips columns the row's table lacks. ToList applies ToModel to every row of a DataTable.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Runtime.Serialization;

    /*
    * MealDeliveryOrg_Info:订餐配送关系表，记录配送与组织机构的关系
    */
	[Serializable]
    [DataContract]
    [CP.Attribute.TableName("MealDeliveryOrg_Info")]
	public class MealDeliveryOrg_Info :AbsModel
	{
        #region Model Methods

        /// <summary>
        /// 订餐配送ID
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MealDeliveryID")]
        public string MealDeliveryID { get; set; }


        /// <summary>
        /// 组织机构ID
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("OrgID")]
        public string OrgID { get; set; }


        /// <summary>
        /// A null row returns an empty object. Both ID columns are copied as plain text, with no
        /// lookup of the records they name.
        /// </summary>
        public static MealDeliveryOrg_Info ToModel(System.Data.DataRow dr)
        {
            MealDeliveryOrg_Info model = new MealDeliveryOrg_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
					model.ID = dr["ID"].ToString();
                }
                // A NULL MealDeliveryID becomes "" rather than null, because DBNull.Value passes
                // the null test and converts to an empty string; the same holds for OrgID below.
                if (dr.Table.Columns.Contains("MealDeliveryID") && dr["MealDeliveryID"] != null)
                {
					model.MealDeliveryID = dr["MealDeliveryID"].ToString();
                }
                if (dr.Table.Columns.Contains("OrgID") && dr["OrgID"] != null)
                {
					model.OrgID = dr["OrgID"].ToString();
                }
                // IsEnabled is parsed only when its text is non-empty, so a NULL leaves it unset.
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
                    // Any fraction of a second is lost, since the date passes through its default
                    // text form before being parsed.
                    model.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
					model.Remarks = dr["Remarks"].ToString();
                }
            }
            // A model object is returned in every case, never null.
            return model;
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt">要转换的DataTable</param>
        /// <returns>返回Model</returns>
        public static System.Collections.Generic.IList<MealDeliveryOrg_Info> ToList(System.Data.DataTable dt)
        {
            // A null table or one with no rows yields null, so callers must test the result before
            // use.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            System.Collections.Generic.List<MealDeliveryOrg_Info> types = new System.Collections.Generic.List<MealDeliveryOrg_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Models are added in the same order as the rows.
                types.Add(ToModel(dr));
            }
            return types;
        }
        #endregion
	}
}
