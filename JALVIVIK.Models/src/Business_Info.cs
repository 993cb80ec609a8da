/*
 * Defines a business record and fills it from ADO.NET rows. Node and ParentNode hold numeric keys,
 * so records can refer to one another. ToModel reads each column by the name in its TableColumn
 * attribute and parses numeric and date columns only when they are non-empty. ToList applies
 * ToModel to every row of a table. OperationType is serialized but is neither mapped to a column
 * nor read from rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 业务信息
    /// 说明：Business_Info 实体类
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("Business_Info")]
    public class Business_Info : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
		public string MerchantID {get; set;}
        /// <summary>
        /// Node and ParentNode are nullable decimals. An empty database value leaves them null
        /// rather than 0.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Node")]
		public Nullable<decimal> Node {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ParentNode")]
		public Nullable<decimal> ParentNode {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("BusinessNo")]
		public string BusinessNo {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("BusinessName")]
		public string BusinessName {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("BusinessSynopsis")]
		public string BusinessSynopsis {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("Personliable")]
		public string Personliable {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ContactPhp")]
		public string ContactPhp {get; set;}
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("PosCount")]
		public Nullable<int> PosCount {get; set;}
    
		/// <summary>
		/// Has DataMember but no TableColumn, and ToModel never assigns it. After conversion it is
		/// 0 until a caller sets it.
		/// </summary>
		[DataMember]
		public int OperationType {get; set;}


		/// <summary>
		/// Always returns a new instance; a null row leaves every property at its default. A column
		/// is read only when the row's table contains it, so narrower queries still convert.
		/// </summary>
		public static Business_Info ToModel(DataRow dr)
		{
            Business_Info model = new Business_Info();
            if (dr != null)
            {
                // DBNull passes the null test, and its ToString is "", so text columns that are
                // null in the database become "" here.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // A Node of 12 reaches decimal.Parse as "12" and gives 12m. A DBNull Node gives
                // "", fails IsNullOrEmpty and stays null. Both the ToString and the Parse use the
                // current culture.
                if (dr.Table.Columns.Contains("Node") && dr["Node"] != null && !string.IsNullOrEmpty(dr["Node"].ToString()))
                {
                    model.Node = decimal.Parse(dr["Node"].ToString());
                }
                if (dr.Table.Columns.Contains("ParentNode") && dr["ParentNode"] != null && !string.IsNullOrEmpty(dr["ParentNode"].ToString()))
                {
                    model.ParentNode = decimal.Parse(dr["ParentNode"].ToString());
                }
                if (dr.Table.Columns.Contains("BusinessNo") && dr["BusinessNo"] != null)
                {
                    model.BusinessNo = dr["BusinessNo"].ToString();
                }
                if (dr.Table.Columns.Contains("BusinessName") && dr["BusinessName"] != null)
                {
                    model.BusinessName = dr["BusinessName"].ToString();
                }
                if (dr.Table.Columns.Contains("BusinessSynopsis") && dr["BusinessSynopsis"] != null)
                {
                    model.BusinessSynopsis = dr["BusinessSynopsis"].ToString();
                }
                if (dr.Table.Columns.Contains("Personliable") && dr["Personliable"] != null)
                {
                    model.Personliable = dr["Personliable"].ToString();
                }
                if (dr.Table.Columns.Contains("ContactPhp") && dr["ContactPhp"] != null)
                {
                    model.ContactPhp = dr["ContactPhp"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                // Goes through the current culture's default DateTime string, which drops
                // fractions of a second, so 08:00:05.900 is read back as 08:00:05.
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
                // OperatorName is an inherited property with no TableColumn in this class. It is
                // filled only when the query supplies a column with that name.
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    model.OperatorName = dr["OperatorName"].ToString();
                }
                // A PosCount of 3 parses to 3, and a DBNull leaves it null. A value that does not
                // fit an int makes int.Parse throw.
                if (dr.Table.Columns.Contains("PosCount") && dr["PosCount"] != null && !string.IsNullOrEmpty(dr["PosCount"].ToString()))
                {
                    model.PosCount = int.Parse(dr["PosCount"].ToString());
                }
            }
            return model;
		}


		/// <summary>
		/// 得到Business_Info对象实体列表
		/// </summary>
		public static IList<Business_Info> ToList(DataTable dt)
		{
			// Gives null, not an empty list, when the table is null or has zero rows.
			if (dt == null || dt.Rows.Count == 0)
			{
				return null;
			}
            IList<Business_Info> modelList = new List<Business_Info>();
			// Keeps row order and adds one entry per row, even when a row leaves every property at
			// its default.
			foreach (DataRow dr in dt.Rows)
			{
                Business_Info model = ToModel(dr);
                modelList.Add(model);
			}
			return modelList;
		}
    }
}
