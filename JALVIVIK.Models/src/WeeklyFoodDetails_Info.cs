/*
 * Describes one dated dish entry, with its week number, meal type, price, order limit and four
 * portion flags, and builds such objects from ADO.NET query results. ToModel copies each column
 * found in a DataRow into its property, parsing numbers and dates from the column's text. ToList
 * applies ToModel to every row of a DataTable, in order. A column absent from the row's table
 * leaves its property null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Attribute;
using System.Runtime.Serialization;
using System.Data;

namespace JALVIVIK.Models
{
	/// <summary>
	/// The four portion properties map to columns whose names start with a lower-case "is", such as
	/// isHalfCopies. ToModel reads those same spellings.
	/// </summary>
	[Serializable]
    [DataContract]
    [TableName("WeeklyFoodDetails_Info")]
    public class WeeklyFoodDetails_Info:AbsModel
    {

		/// <summary>
		///周食谱ID  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("WeeklyFoodID")]
		public string WeeklyFoodID{ get; set; }

		/// <summary>
		///菜谱日期  datetime 
		/// </summary>
        [DataMember]
        [TableColumn("FoodDate")]
		public DateTime? FoodDate{ get; set; }

		/// <summary>
		///所属周数（第1、3、5、7周）  int 
		/// </summary>
        [DataMember]
        [TableColumn("WeekNo")]
		public int? WeekNo{ get; set; }

		/// <summary>
		///所属餐类  int 
		/// </summary>
        [DataMember]
        [TableColumn("MealType")]
		public int? MealType{ get; set; }

		/// <summary>
		///菜名  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FoodName")]
		public string FoodName{ get; set; }

		/// <summary>
		///可预定份数  decimal(18,0) 
		/// </summary>
        [DataMember]
        [TableColumn("FoodType")]
		public int? FoodType{ get; set; }

		/// <summary>
		///金额  decimal(18,2) 
		/// </summary>
        [DataMember]
        [TableColumn("Amount")]
		public decimal? Amount{ get; set; }

		/// <summary>
		///食谱内容  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("DishContent")]
		public string DishContent{ get; set; }

		/// <summary>
		///允许预约次数  bigint 
		/// </summary>
        [DataMember]
        [TableColumn("AllowedOrdersCount")]
		public decimal? AllowedOrdersCount{ get; set; }

		/// <summary>
		///允许类型为4时，半份勾选状态  int 
		/// </summary>
        [DataMember]
        [TableColumn("isHalfCopies")]
		public int? IsHalfCopies{ get; set; }

		/// <summary>
		///允许类型为4时，一份勾选状态  int 
		/// </summary>
        [DataMember]
        [TableColumn("isOneCopies")]
		public int? IsOneCopies{ get; set; }

		/// <summary>
		///允许类型为4时，二份勾选状态  int 
		/// </summary>
        [DataMember]
        [TableColumn("isTwoCopies")]
		public int? IsTwoCopies{ get; set; }

		/// <summary>
		///允许类型为4时，三份勾选状态  int 
		/// </summary>
        [DataMember]
        [TableColumn("isThreeCopies")]
		public int? IsThreeCopies{ get; set; }

		/// <summary>
		///允许类型为4时，四份勾选状态  int 
		/// </summary>
        [DataMember]
        [TableColumn("isFourCopies")]
		public int? IsFourCopies{ get; set; }


		/// <summary>
		/// Returns a new object even for a null dr, with every property left null. Each column is
		/// checked with Columns.Contains first, because the DataRow indexer throws
		/// ArgumentException for an unknown name.
		/// </summary>
		public static WeeklyFoodDetails_Info ToModel(DataRow dr)
        {
			WeeklyFoodDetails_Info model = new WeeklyFoodDetails_Info();
            if (dr != null)
            {
		     	 if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
		     	 {
		     	 	model.ID = dr["ID"].ToString();
		     	 }
               	 // Text columns let DBNull through, and its ToString() is empty, so a NULL
               	 // WeeklyFoodID becomes "".
               	 if (dr.Table.Columns.Contains("WeeklyFoodID") && dr["WeeklyFoodID"] != null)
               	 {
               	 	model.WeeklyFoodID = dr["WeeklyFoodID"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FoodDate") && dr["FoodDate"] != null && !string.IsNullOrEmpty(dr["FoodDate"].ToString()))
               	 {
               	 	// FoodDate is written in the default current-culture pattern and parsed back,
               	 	// which keeps the date and whole seconds only.
               	 	model.FoodDate = DateTime.Parse(dr["FoodDate"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("WeekNo") && dr["WeekNo"] != null && !string.IsNullOrEmpty(dr["WeekNo"].ToString()))
               	 {
               	 	// Empty text from a NULL is filtered out by the test above, so WeekNo stays
               	 	// null instead of failing int.Parse.
               	 	model.WeekNo = int.Parse(dr["WeekNo"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("MealType") && dr["MealType"] != null && !string.IsNullOrEmpty(dr["MealType"].ToString()))
               	 {
               	 	model.MealType = int.Parse(dr["MealType"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("FoodName") && dr["FoodName"] != null)
               	 {
               	 	model.FoodName = dr["FoodName"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FoodType") && dr["FoodType"] != null && !string.IsNullOrEmpty(dr["FoodType"].ToString()))
               	 {
               	 	// FoodType is read with int.Parse, so the column text must be a whole number
               	 	// such as "2". Text like "2.0" throws FormatException.
               	 	model.FoodType = int.Parse(dr["FoodType"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
               	 {
               	 	model.Amount = decimal.Parse(dr["Amount"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("DishContent") && dr["DishContent"] != null)
               	 {
               	 	model.DishContent = dr["DishContent"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("AllowedOrdersCount") && dr["AllowedOrdersCount"] != null && !string.IsNullOrEmpty(dr["AllowedOrdersCount"].ToString()))
               	 {
               	 	// AllowedOrdersCount is parsed as a decimal, so "30" gives 30m.
               	 	model.AllowedOrdersCount = decimal.Parse(dr["AllowedOrdersCount"].ToString());
               	 }
               	 // IsEnabled, the dates and the audit text columns are inherited from AbsModel.
               	 // They are read under the same rules as the declared columns.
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
               	 if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
               	 {
               	 	model.OperatorName = dr["OperatorName"].ToString();
               	 }
               	 // Each portion flag is read on its own. A missing or NULL column leaves that flag
               	 // null, which is distinct from any stored number.
               	 if (dr.Table.Columns.Contains("isHalfCopies") && dr["isHalfCopies"] != null && !string.IsNullOrEmpty(dr["isHalfCopies"].ToString()))
               	 {
               	 	model.IsHalfCopies = int.Parse(dr["isHalfCopies"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("isOneCopies") && dr["isOneCopies"] != null && !string.IsNullOrEmpty(dr["isOneCopies"].ToString()))
               	 {
               	 	model.IsOneCopies = int.Parse(dr["isOneCopies"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("isTwoCopies") && dr["isTwoCopies"] != null && !string.IsNullOrEmpty(dr["isTwoCopies"].ToString()))
               	 {
               	 	model.IsTwoCopies = int.Parse(dr["isTwoCopies"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("isThreeCopies") && dr["isThreeCopies"] != null && !string.IsNullOrEmpty(dr["isThreeCopies"].ToString()))
               	 {
               	 	model.IsThreeCopies = int.Parse(dr["isThreeCopies"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("isFourCopies") && dr["isFourCopies"] != null && !string.IsNullOrEmpty(dr["isFourCopies"].ToString()))
               	 {
               	 	model.IsFourCopies = int.Parse(dr["isFourCopies"].ToString());
               	 }

            }
            // Because the object is returned even for a null dr, callers always get an object,
            // never null.
            return model;
        }

		 public static IList<WeeklyFoodDetails_Info> ToList(DataTable dt)
        {
            // A null table, or one with no rows, gives null rather than an empty list. Otherwise
            // the method returns one object per row.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<WeeklyFoodDetails_Info> modelList = new List<WeeklyFoodDetails_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // A FormatException or OverflowException from any row stops the loop and
                // propagates, so no list is returned.
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }

    }
}
