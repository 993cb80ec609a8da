/*
 * Maps rows of the meal delivery table into MealDelivery_Info objects, using ToModel for one
 * DataRow and ToList for a DataTable. The delivery's own columns, MealDeliveryScope included, are
 * copied as plain strings, so the comma-separated list of organization IDs is not split here.
 * MealCartID and MealCartName are copied last. MealCartName is filled only when the result carries
 * a column of that name.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Runtime.Serialization;

    /*
    * MealDelivery_Info:订餐配送表，记录订餐系统的数据
    */
	[Serializable]
    [DataContract]
    [CP.Attribute.TableName("MealDelivery_Info")]
	public class MealDelivery_Info :AbsModel
	{
        #region Model Methods

        /// <summary>
        /// 配送编号
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MealDeliveryNo")]
        public string MealDeliveryNo { get; set; }


        /// <summary>
        /// 配送名称
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MealDeliveryName")]
        public string MealDeliveryName { get; set; }


        /// <summary>
        /// 配送范围 保存所属组织机构的ID（多个组织机构，以半角的逗号进行分割）
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MealDeliveryScope")]
        public string MealDeliveryScope { get; set; }


        /// <summary>
        /// 取餐柜ID
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MealCartID")]
        [CP.Attribute.ForeignKey("MealCart_Info", "MealCartName", "ID", "left join", "mcmd")]
        public string MealCartID { get; set; }


        /// <summary>
        /// 外键引用
        /// </summary>
        [DataMember]
        public string MealCartName { get; set; }

        /// <summary>
        /// Null input returns a blank MealDelivery_Info. Each column step stands alone, so
        /// reordering them changes nothing.
        /// </summary>
        public static MealDelivery_Info ToModel(System.Data.DataRow dr)
        {
            MealDelivery_Info model = new MealDelivery_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
					model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MealDeliveryNo") && dr["MealDeliveryNo"] != null)
                {
					model.MealDeliveryNo = dr["MealDeliveryNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MealDeliveryName") && dr["MealDeliveryName"] != null)
                {
					model.MealDeliveryName = dr["MealDeliveryName"].ToString();
                }
                if (dr.Table.Columns.Contains("MealDeliveryScope") && dr["MealDeliveryScope"] != null)
                {
					// The scope is stored unsplit, so "a,b,c" stays one string. Callers that need
					// the separate IDs must split on the half-width comma themselves.
					model.MealDeliveryScope = dr["MealDeliveryScope"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
				{
                    // Empty text from a NULL skips the parse and leaves IsEnabled unset; any other
                    // text must parse as a decimal.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
					model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
				{
                    // The date is parsed with the current culture from its own default text, so
                    // the same culture governs both steps and fractions of a second are dropped.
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
                // A NULL MealCartID becomes "", not null, so a test for a missing cart must also
                // check for empty text.
                if (dr.Table.Columns.Contains("MealCartID") && dr["MealCartID"] != null)
                {
                    model.MealCartID = dr["MealCartID"].ToString();
                }
                // MealCartName is copied only when the row's table has a column named exactly
                // MealCartName, such as a result that includes the cart's name.
                if (dr.Table.Columns.Contains("MealCartName") && dr["MealCartName"] != null)
                {
                    model.MealCartName = dr["MealCartName"].ToString();
                }
            }
            // The model is returned even when no column matched.
            return model;
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt">要转换的DataTable</param>
        /// <returns>返回Model</returns>
        public static System.Collections.Generic.IList<MealDelivery_Info> ToList(System.Data.DataTable dt)
        {
            // Null or zero-row tables give null, not an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            System.Collections.Generic.List<MealDelivery_Info> types = new System.Collections.Generic.List<MealDelivery_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Rows are mapped in order, and a parse failure in any row aborts the whole call.
                types.Add(ToModel(dr));
            }
            return types;
        }
        #endregion
	}
}
