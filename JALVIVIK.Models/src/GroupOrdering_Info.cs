/*
 * Turns rows of the GroupOrdering_Info table into GroupOrdering_Info objects for data-contract
 * serialization. Most columns are typed: OrderingType, MealType and MealState go through
 * int.Parse, CopiesNo through decimal.Parse, and the four DateTime? columns declared here through
 * DateTime.Parse. Each conversion happens only when the column exists and its text is non-empty.
 * ToList converts a whole result table by calling ToModel per row and returns null for a null or
 * empty table.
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
    [TableName("GroupOrdering_Info")]
    public class GroupOrdering_Info : AbsModel
    {
        #region Model
        public GroupOrdering_Info()
        {}
        #endregion Model
		#region Model
		[DataMember]
		[TableColumn("MerchantID")]
		public string MerchantID{set;get;}

		[DataMember]
		[TableColumn("MemberID")]
		public string MemberID{set;get;}

		/// <summary>
		/// OrderingType, MealType and MealState are int? so that an absent or NULL cell stays null
		/// instead of defaulting to 0.
		/// </summary>
		[DataMember]
		[TableColumn("OrderingType")]
		public int? OrderingType{set;get;}

		[DataMember]
		[TableColumn("MealType")]
		public int? MealType{set;get;}

		[DataMember]
		[TableColumn("MealDate")]
		public DateTime? MealDate{set;get;}

		/// <summary>
		/// Held as a full DateTime, so a time-only cell such as 12:30:00 parses with the current
		/// date attached.
		/// </summary>
		[DataMember]
		[TableColumn("MealTime")]
		public DateTime? MealTime{set;get;}

		[DataMember]
		[TableColumn("MealState")]
		public int? MealState{set;get;}

		/// <summary>
		/// Decimal rather than int, so fractional counts such as 0.5 parse without error.
		/// </summary>
		[DataMember]
		[TableColumn("CopiesNo")]
		public decimal? CopiesNo{set;get;}

		/// <summary>
		/// TakeMeal and CancelMeal stay null whenever the cell is DBNull, because its empty text
		/// skips the parse.
		/// </summary>
		[DataMember]
		[TableColumn("TakeMeal")]
		public DateTime? TakeMeal{set;get;}

		[DataMember]
		[TableColumn("CancelMeal")]
		public DateTime? CancelMeal{set;get;}

	    #endregion Model

        #region 操作数据行和实体的转换
        /// <summary>
        /// 将数据行转化为实体
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>实体对象</returns>
        public static GroupOrdering_Info ToModel(DataRow dr)
        {
            // A null row still yields a model, with every property null.
            GroupOrdering_Info model = new GroupOrdering_Info();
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
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                // int.Parse accepts only whole-number text: a cell of 2 gives 2, but text such as
                // "2.00" throws FormatException and ends the conversion.
                if (dr.Table.Columns.Contains("OrderingType") && dr["OrderingType"] != null && !string.IsNullOrEmpty(dr["OrderingType"].ToString()))
                {
                    model.OrderingType = int.Parse(dr["OrderingType"].ToString());
                }
                if (dr.Table.Columns.Contains("MealType") && dr["MealType"] != null && !string.IsNullOrEmpty(dr["MealType"].ToString()))
                {
                    model.MealType = int.Parse(dr["MealType"].ToString());
                }
                // Dates are parsed from their ToString text under the current culture, and any
                // fraction of a second is lost along the way.
                if (dr.Table.Columns.Contains("MealDate") && dr["MealDate"] != null && !string.IsNullOrEmpty(dr["MealDate"].ToString()))
                {
                    model.MealDate = DateTime.Parse(dr["MealDate"].ToString());
                }
                if (dr.Table.Columns.Contains("MealTime") && dr["MealTime"] != null && !string.IsNullOrEmpty(dr["MealTime"].ToString()))
                {
                    model.MealTime = DateTime.Parse(dr["MealTime"].ToString());
                }
                if (dr.Table.Columns.Contains("MealState") && dr["MealState"] != null && !string.IsNullOrEmpty(dr["MealState"].ToString()))
                {
                    model.MealState = int.Parse(dr["MealState"].ToString());
                }
                // decimal.Parse keeps the cell's digits; for example, "1.5" becomes 1.5m.
                if (dr.Table.Columns.Contains("CopiesNo") && dr["CopiesNo"] != null && !string.IsNullOrEmpty(dr["CopiesNo"].ToString()))
                {
                    model.CopiesNo = decimal.Parse(dr["CopiesNo"].ToString());
                }
                if (dr.Table.Columns.Contains("TakeMeal") && dr["TakeMeal"] != null && !string.IsNullOrEmpty(dr["TakeMeal"].ToString()))
                {
                    model.TakeMeal = DateTime.Parse(dr["TakeMeal"].ToString());
                }
                if (dr.Table.Columns.Contains("CancelMeal") && dr["CancelMeal"] != null && !string.IsNullOrEmpty(dr["CancelMeal"].ToString()))
                {
                    model.CancelMeal = DateTime.Parse(dr["CancelMeal"].ToString());
                }
                // IsEnabled must hold numeric text; for example, "0" becomes 0m.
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
        /// 将数据表转化为实体对象列表
        /// </summary>
        /// <param name="dt">数据表对象</param>
        /// <returns>实体对象列表</returns>
        public static IList<GroupOrdering_Info> ToList(DataTable dt)
        {
            // Returns null rather than an empty list when there are no rows, so callers must check
            // for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<GroupOrdering_Info> modelList = new List<GroupOrdering_Info>();
            // Rows are converted one by one in table order; an exception from any row propagates
            // and no list is returned.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
        #endregion
	}
}
