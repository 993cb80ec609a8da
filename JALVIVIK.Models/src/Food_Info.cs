/*
 * Builds Food_Info objects from ADO.NET query results for the Food_Info table, optionally with the
 * FoodTypeNo and FoodTypeName columns. TableName, TableColumn and ForeignKey tag which properties
 * belong to stored columns, and DataMember marks what DataContractSerializer writes. ToModel
 * copies a column only when the row's table has it, so a narrow SELECT leaves the other properties
 * null instead of throwing. ToList runs ToModel over every row of a table. ID, IsEnabled, the
 * audit fields and Remarks are inherited from AbsModel but are filled here as well.
 */
using System;
using System.Data;
using System.Collections.Generic;   
using System.Runtime.Serialization;

using JALVIVIK.Attribute;
namespace JALVIVIK.Models
{
/// <summary>
/// Only members with DataMember are written by data-contract serialization, so CanteenName is left
/// out of serialized output while FoodTypeNo and FoodTypeName go in.
/// </summary>
[Serializable]
[DataContract]
    [TableName("Food_Info")]
    public class Food_Info : AbsModel
    {
        #region Model
        /// <summary>
        /// Every property starts as null, which is the value ToModel leaves for any column the row
        /// lacks or holds as NULL.
        /// </summary>
        public Food_Info()
        {}
        #endregion Model
		#region Model
		[DataMember]
		[TableColumn("MerchantID")]
		public string MerchantID{set;get;}

		[DataMember]
		[TableColumn("CanteenID")]
		public string CanteenID { get; set; }

		/// <summary>
		/// Has neither TableColumn nor DataMember, and ToModel never assigns it, so after a row
		/// conversion it stays null unless a caller sets it.
		/// </summary>
		public string CanteenName { get; set; }

		/// <summary>
		/// The attribute's second argument lists FoodTypeNo and FoodTypeName, the same names as the
		/// two untagged properties at the end of the class, which ToModel fills whenever the row
		/// carries those columns.
		/// </summary>
		[DataMember]
		[TableColumn("FoodTypeID")]
        [ForeignKey("FoodType_Info", "FoodTypeNo,FoodTypeName", "ID", "left join", "fft")]
		public string FoodTypeID{set;get;}

		[DataMember]
		[TableColumn("FoodNo")]
		public string FoodNo{set;get;}

		[DataMember]
		[TableColumn("FoodName")]
		public string FoodName{set;get;}

		/// <summary>
		/// Nullable so that a database NULL stays distinct from a price of zero.
		/// </summary>
		[DataMember]
		[TableColumn("CostPrice")]
		public decimal? CostPrice{set;get;}

		[DataMember]
		[TableColumn("DiscountPrice")]
		public decimal? DiscountPrice{set;get;}

		[DataMember]
		[TableColumn("Nutritive")]
		public string Nutritive{set;get;}

		[DataMember]
		[TableColumn("FoodDetailed")]
		public string FoodDetailed{set;get;}

		[DataMember]
		[TableColumn("FoodPic1")]
		public string FoodPic1{set;get;}

		[DataMember]
		[TableColumn("FoodPic2")]
		public string FoodPic2{set;get;}

		[DataMember]
		[TableColumn("FoodPic3")]
		public string FoodPic3{set;get;}

		[DataMember]
		[TableColumn("FoodPic4")]
		public string FoodPic4{set;get;}

		[DataMember]
		[TableColumn("Quantity")]
		public decimal? Quantity{set;get;}

		[DataMember]
		[TableColumn("SalesQuantity")]
		public decimal? SalesQuantity{set;get;}

		[DataMember]
		[TableColumn("StarClass")]
		public decimal? StarClass{set;get;}

		[DataMember]
		[TableColumn("Personliable")]
		public string Personliable{set;get;}

		[DataMember]
		[TableColumn("FoodMaterials")]
		public string FoodMaterials{set;get;}

		[DataMember]
		[TableColumn("PackingFee")]
		public decimal? PackingFee{set;get;}

        [DataMember]
        [TableColumn("DeliveryFee")]
        public decimal? DeliveryFee { set; get; }

        /// <summary>
        /// Has DataMember but no TableColumn, so it is serialized but not tagged as a Food_Info
        /// column; it gets a value only when the row passed to ToModel has a FoodTypeNo column.
        /// </summary>
        [DataMember]
        public string FoodTypeNo { get; set; }

        [DataMember]
        public string FoodTypeName { get; set; }

	    #endregion Model

        #region 操作数据行和实体的转换
        /// <summary>
        /// 将数据行转化为实体
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>实体对象</returns>
        public static Food_Info ToModel(DataRow dr)
        {
            // A model is returned even for a null row, with every property null, so the result
            // alone does not show whether a row was supplied.
            Food_Info model = new Food_Info();
            if (dr != null)
            {
                // Contains guards the indexer, which throws ArgumentException for an unknown
                // column name. A database NULL arrives as DBNull.Value rather than null, so it
                // passes the != null test and its ToString gives "", making a NULL ID an empty
                // string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }

                if (dr.Table.Columns.Contains("CanteenID") && dr["CanteenID"] != null)
                {
                    model.CanteenID = dr["CanteenID"].ToString();
                }

                if (dr.Table.Columns.Contains("FoodTypeID") && dr["FoodTypeID"] != null)
                {
                    model.FoodTypeID = dr["FoodTypeID"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodNo") && dr["FoodNo"] != null)
                {
                    model.FoodNo = dr["FoodNo"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodName") && dr["FoodName"] != null)
                {
                    model.FoodName = dr["FoodName"].ToString();
                }
                // Numeric columns also need non-empty text. A DBNull cell gives "" and is skipped,
                // leaving CostPrice null. A cell holding 12.5 gives "12.5", and decimal.Parse
                // returns 12.5m. Parse uses the current culture and throws FormatException on
                // non-numeric text, which ends the whole conversion.
                if (dr.Table.Columns.Contains("CostPrice") && dr["CostPrice"] != null && !string.IsNullOrEmpty(dr["CostPrice"].ToString()))
                {
                    model.CostPrice = decimal.Parse(dr["CostPrice"].ToString());
                }
                if (dr.Table.Columns.Contains("DiscountPrice") && dr["DiscountPrice"] != null && !string.IsNullOrEmpty(dr["DiscountPrice"].ToString()))
                {
                    model.DiscountPrice = decimal.Parse(dr["DiscountPrice"].ToString());
                }
                if (dr.Table.Columns.Contains("Nutritive") && dr["Nutritive"] != null)
                {
                    model.Nutritive = dr["Nutritive"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodDetailed") && dr["FoodDetailed"] != null)
                {
                    model.FoodDetailed = dr["FoodDetailed"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodPic1") && dr["FoodPic1"] != null)
                {
                    model.FoodPic1 = dr["FoodPic1"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodPic2") && dr["FoodPic2"] != null)
                {
                    model.FoodPic2 = dr["FoodPic2"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodPic3") && dr["FoodPic3"] != null)
                {
                    model.FoodPic3 = dr["FoodPic3"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodPic4") && dr["FoodPic4"] != null)
                {
                    model.FoodPic4 = dr["FoodPic4"].ToString();
                }
                if (dr.Table.Columns.Contains("Quantity") && dr["Quantity"] != null && !string.IsNullOrEmpty(dr["Quantity"].ToString()))
                {
                    model.Quantity = decimal.Parse(dr["Quantity"].ToString());
                }
                if (dr.Table.Columns.Contains("SalesQuantity") && dr["SalesQuantity"] != null && !string.IsNullOrEmpty(dr["SalesQuantity"].ToString()))
                {
                    model.SalesQuantity = decimal.Parse(dr["SalesQuantity"].ToString());
                }
                if (dr.Table.Columns.Contains("StarClass") && dr["StarClass"] != null && !string.IsNullOrEmpty(dr["StarClass"].ToString()))
                {
                    model.StarClass = decimal.Parse(dr["StarClass"].ToString());
                }
                if (dr.Table.Columns.Contains("Personliable") && dr["Personliable"] != null)
                {
                    model.Personliable = dr["Personliable"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodMaterials") && dr["FoodMaterials"] != null)
                {
                    model.FoodMaterials = dr["FoodMaterials"].ToString();
                }
                if (dr.Table.Columns.Contains("PackingFee") && dr["PackingFee"] != null && !string.IsNullOrEmpty(dr["PackingFee"].ToString()))
                {
                    model.PackingFee = decimal.Parse(dr["PackingFee"].ToString());
                }
                if (dr.Table.Columns.Contains("DeliveryFee") && dr["DeliveryFee"] != null && !string.IsNullOrEmpty(dr["DeliveryFee"].ToString()))
                {
                    model.DeliveryFee = decimal.Parse(dr["DeliveryFee"].ToString());
                }
                // IsEnabled is parsed as a decimal, so the cell's text must be numeric; for
                // example, "1" becomes 1m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // The date goes through ToString and back through DateTime.Parse, both under the
                // current culture. DateTime's default ToString prints whole seconds, so any
                // fraction of a second in the stored value is dropped.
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
                // Set only when the row has these columns; a row with only Food_Info columns
                // leaves FoodTypeNo and FoodTypeName null.
                if (dr.Table.Columns.Contains("FoodTypeNo") && dr["FoodTypeNo"] != null)
                {
                    model.FoodTypeNo = dr["FoodTypeNo"].ToString();
                }
                if (dr.Table.Columns.Contains("FoodTypeName") && dr["FoodTypeName"] != null)
                {
                    model.FoodTypeName = dr["FoodTypeName"].ToString();
                }
            }

            return model;
        }

        /// <summary>
        /// 将数据表转化为实体对象列表
        /// </summary>
        /// <param name="dt">数据表对象</param>
        /// <returns>实体对象列表</returns>
        public static IList<Food_Info> ToList(DataTable dt)
        {
            // A null or empty table yields null rather than an empty list, so callers must check
            // for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Food_Info> modelList = new List<Food_Info>();
            // Builds one model per row in table order. A parse failure in any row throws out of
            // ToList, and the list built so far is discarded.
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
        #endregion
	}
}
