/*
 * Describes a message template: a type number, a template ID, seven field-name and font-colour
 * pairs, and a detail link. It also builds such objects from ADO.NET query results. ToModel copies
 * each column present in a DataRow into its property, and ToList applies ToModel to every row of a
 * DataTable in order. The field names start as "first" and "keyword1" to "keyword6" from their
 * initialisers. ToModel overwrites each field name only when the row's table has that column.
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
	/// The seven FieldName properties get their initial values at construction. An object made with
	/// new therefore already holds the keyword names, while TemplateType, TemplateID, the FontColor
	/// properties and DetailsUrl start as null.
	/// </summary>
	[Serializable]
    [DataContract]
    [TableName("WechatMessageTemplate_Info")]
    public class WechatMessageTemplate_Info:AbsModel
    {

		/// <summary>
		///模板类型 0课程取消提醒，1课程修改，2课程开始提醒，3签到通知, 4充值提醒, 5考勤提醒, 6活动提醒, 7注册成功提醒, 8文档更新提醒  int 
		/// </summary>
        [DataMember]
        [TableColumn("TemplateType")]
		public int? TemplateType{ get; set; }

		/// <summary>
		///模板ID  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("TemplateID")]
		public string TemplateID{ get; set; }

		/// <summary>
		///参数1（默认关键字：first）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FieldName")]
		public string FieldName{ get; set; } = "first";

		/// <summary>
		///字体颜色（标记红）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FontColor")]
		public string FontColor{ get; set; }

		/// <summary>
		///参数2（默认关键字：keyword1）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FieldName1")]
		public string FieldName1{ get; set; } = "keyword1";

		/// <summary>
		///字体颜色（标记红）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FontColor1")]
		public string FontColor1{ get; set; }

		/// <summary>
		///参数3（默认关键字：keyword2）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FieldName2")]
		public string FieldName2{ get; set; } = "keyword2";

		/// <summary>
		///字体颜色（标记红）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FontColor2")]
		public string FontColor2{ get; set; }

		/// <summary>
		///参数4（默认关键字：keyword3）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FieldName3")]
		public string FieldName3{ get; set; } = "keyword3";

		/// <summary>
		///字体颜色（标记红）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FontColor3")]
		public string FontColor3{ get; set; }

		/// <summary>
		///参数5（默认关键字：keyword4）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FieldName4")]
		public string FieldName4{ get; set; } = "keyword4";

		/// <summary>
		///字体颜色（标记红）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FontColor4")]
		public string FontColor4{ get; set; }

		/// <summary>
		///参数6（默认关键字：keyword5）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FieldName5")]
		public string FieldName5{ get; set; } = "keyword5";

		/// <summary>
		///字体颜色（标记红）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FontColor5")]
		public string FontColor5{ get; set; }

		/// <summary>
		///参数7（默认关键字：keyword6）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FieldName6")]
		public string FieldName6{ get; set; } = "keyword6";

		/// <summary>
		///字体颜色（标记红）  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("FontColor6")]
		public string FontColor6{ get; set; }

		/// <summary>
		///详情点击地址  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("DetailsUrl")]
		public string DetailsUrl{ get; set; }


		public static WechatMessageTemplate_Info ToModel(DataRow dr)
        {
			// Constructing the object applies the property initialisers before any column is read.
			// If dr is null, those initial values are what the caller receives.
			WechatMessageTemplate_Info model = new WechatMessageTemplate_Info();
            if (dr != null)
            {
		     	 // DBNull.Value is not null, so a NULL text column passes this test and its
		     	 // ToString() gives an empty string.
		     	 if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
		     	 {
		     	 	model.ID = dr["ID"].ToString();
		     	 }
               	 // Of the properties declared here, TemplateType is the only one that is parsed. A
               	 // NULL yields empty text, is skipped, and leaves TemplateType null.
               	 if (dr.Table.Columns.Contains("TemplateType") && dr["TemplateType"] != null && !string.IsNullOrEmpty(dr["TemplateType"].ToString()))
               	 {
               	 	// int.Parse reads text such as "4" as 4. Text outside the int range throws
               	 	// OverflowException, and non-numeric text throws FormatException.
               	 	model.TemplateType = int.Parse(dr["TemplateType"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("TemplateID") && dr["TemplateID"] != null)
               	 {
               	 	model.TemplateID = dr["TemplateID"].ToString();
               	 }
               	 // A NULL FieldName column replaces the initial "first" with an empty string,
               	 // because this test lets DBNull through. A table without the column keeps
               	 // "first".
               	 if (dr.Table.Columns.Contains("FieldName") && dr["FieldName"] != null)
               	 {
               	 	model.FieldName = dr["FieldName"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FontColor") && dr["FontColor"] != null)
               	 {
               	 	model.FontColor = dr["FontColor"].ToString();
               	 }
               	 // Each FieldNameN follows the same rule: a NULL column gives "", and a missing
               	 // column keeps the initial "keywordN".
               	 if (dr.Table.Columns.Contains("FieldName1") && dr["FieldName1"] != null)
               	 {
               	 	model.FieldName1 = dr["FieldName1"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FontColor1") && dr["FontColor1"] != null)
               	 {
               	 	model.FontColor1 = dr["FontColor1"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FieldName2") && dr["FieldName2"] != null)
               	 {
               	 	model.FieldName2 = dr["FieldName2"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FontColor2") && dr["FontColor2"] != null)
               	 {
               	 	model.FontColor2 = dr["FontColor2"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FieldName3") && dr["FieldName3"] != null)
               	 {
               	 	model.FieldName3 = dr["FieldName3"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FontColor3") && dr["FontColor3"] != null)
               	 {
               	 	model.FontColor3 = dr["FontColor3"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FieldName4") && dr["FieldName4"] != null)
               	 {
               	 	model.FieldName4 = dr["FieldName4"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FontColor4") && dr["FontColor4"] != null)
               	 {
               	 	model.FontColor4 = dr["FontColor4"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FieldName5") && dr["FieldName5"] != null)
               	 {
               	 	model.FieldName5 = dr["FieldName5"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FontColor5") && dr["FontColor5"] != null)
               	 {
               	 	model.FontColor5 = dr["FontColor5"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FieldName6") && dr["FieldName6"] != null)
               	 {
               	 	model.FieldName6 = dr["FieldName6"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("FontColor6") && dr["FontColor6"] != null)
               	 {
               	 	model.FontColor6 = dr["FontColor6"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("DetailsUrl") && dr["DetailsUrl"] != null)
               	 {
               	 	model.DetailsUrl = dr["DetailsUrl"].ToString();
               	 }
               	 // IsEnabled and the two dates skip empty text, so a NULL leaves them at their
               	 // defaults. The dates are parsed from their default text form, which holds whole
               	 // seconds only.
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
               	 // OperatorName is assigned here but not declared in this class, so it comes from
               	 // AbsModel. It is read like the other text columns.
               	 if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
               	 {
               	 	model.OperatorName = dr["OperatorName"].ToString();
               	 }

            }
            // Returns the filled object; for a null dr it carries only the initialiser values.
            return model;
        }

		 public static IList<WechatMessageTemplate_Info> ToList(DataTable dt)
        {
            // A null table, or one with no rows, yields null rather than an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<WechatMessageTemplate_Info> modelList = new List<WechatMessageTemplate_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // Rows are converted in table order, so list index i matches dt.Rows[i].
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }

    }
}
