/*
 * Builds Gift_Info objects from rows of the Gift_Info table. DataMember marks the properties that
 * are serialized, and TableColumn names the stored columns. ToModel copies each column the row's
 * table contains and skips absent ones. It parses Integral as an int and IsEnabled and the two
 * audit dates from their text form. ToList applies ToModel to every row of a query result.
 */
using System;
using System.Data;
using System.Collections.Generic;   
using System.Runtime.Serialization;

using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
	[Serializable]
    [DataContract]
    [TableName("Gift_Info")]
    public class Gift_Info : AbsModel
    {
        #region Model
        public Gift_Info()
        {}
        #endregion Model
		#region Model
		[DataMember]
		[TableColumn("MerchantID")]
		public string MerchantID{set;get;}

		[DataMember]
		[TableColumn("GiftNo")]
		public string GiftNo{set;get;}

		[DataMember]
		[TableColumn("GiftName")]
		public string GiftName{set;get;}

		/// <summary>
		/// Nullable int, so a DBNull cell leaves it null. Text that is not a whole number, such as
		/// "2.5", makes int.Parse in ToModel throw FormatException, and a value beyond the int
		/// range throws OverflowException.
		/// </summary>
		[DataMember]
		[TableColumn("Integral")]
		public int? Integral{set;get;}

		[DataMember]
		[TableColumn("ReservedFieldsFri")]
		public string ReservedFieldsFri{set;get;}

		[DataMember]
		[TableColumn("ReservedFieldsSec")]
		public string ReservedFieldsSec{set;get;}

		[DataMember]
		[TableColumn("ReservedFieldsThri")]
		public string ReservedFieldsThri{set;get;}


        #endregion Model

        #region 操作数据行和实体的转换
        /// <summary>
        /// 将数据行转化为实体
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>实体对象</returns>
        public static Gift_Info ToModel(DataRow dr)
        {
            // Always returns a new object; a null row gives one whose properties are all null.
            Gift_Info model = new Gift_Info();
            if (dr != null)
            {
                // The column check avoids the ArgumentException the DataRow indexer throws for
                // unknown names. NULL text columns arrive as DBNull and become empty strings, not
                // null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("GiftNo") && dr["GiftNo"] != null)
                {
                    model.GiftNo = dr["GiftNo"].ToString();
                }
                if (dr.Table.Columns.Contains("GiftName") && dr["GiftName"] != null)
                {
                    model.GiftName = dr["GiftName"].ToString();
                }
                // A DBNull cell gives "", which skips the parse and leaves Integral null; a cell
                // of 150 gives "150" and becomes 150.
                if (dr.Table.Columns.Contains("Integral") && dr["Integral"] != null && !string.IsNullOrEmpty(dr["Integral"].ToString()))
                {
                    model.Integral = int.Parse(dr["Integral"].ToString());
                }
                // The three reserved text fields are copied as plain text with no parsing, so any
                // stored content passes through unchanged.
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                {
                    model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                {
                    model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
                {
                    model.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // Parsed with the current culture after ToString; sub-second precision is dropped
                // because the default format prints whole seconds.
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
        /// 将数据表转化为实体对象列表
        /// </summary>
        /// <param name="dt">数据表对象</param>
        /// <returns>实体对象列表</returns>
        public static IList<Gift_Info> ToList(DataTable dt)
        {
            // Returns null rather than an empty list when there are no rows to convert.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Gift_Info> modelList = new List<Gift_Info>();
            // Each row is converted independently, in table order; an exception in any row stops
            // the loop and nothing is returned.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
        #endregion
	}
}
