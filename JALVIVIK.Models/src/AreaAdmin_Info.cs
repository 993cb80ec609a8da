/*
 * Holds one row of the AreaAdmin_Info table, pairing an area ID with a member ID and a numeric
 * AdminType, and builds such entities from ADO.NET rows. ToModel copies the columns it finds,
 * skipping absent ones and, for parsed fields, database nulls. ToList maps every row or returns
 * null for an empty table.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// AreaAdmin_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableNameAttribute("AreaAdmin_Info")]
    public class AreaAdmin_Info : AbsModel
    {
        [DataMember]
        [TableColumnAttribute("AreaID")]
        public string AreaID { get; set; }

        [DataMember]
        [TableColumnAttribute("MemberID")]
        public string MemberID { get; set; }

        [DataMember]
        [TableColumnAttribute("AdminType")]
        public int? AdminType { get; set; }

        /// <summary>
        /// MemberIDArray has no column attribute and ToModel never sets it, so models built from
        /// rows have it null. It still goes out with the data contract.
        /// </summary>
        [DataMember]
        public string[] MemberIDArray { get; set; }

        public static AreaAdmin_Info ToModel(DataRow dr)
        {
            AreaAdmin_Info model = new AreaAdmin_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null) model.ID = dr["ID"].ToString();
                if (dr.Table.Columns.Contains("AreaID") && dr["AreaID"] != null) model.AreaID = dr["AreaID"].ToString();
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null) model.MemberID = dr["MemberID"].ToString();
                // Unlike Admin_Info, AdminType here is an int? parsed with int.Parse, so text such
                // as "1.0" throws FormatException instead of becoming 1.
                if (dr.Table.Columns.Contains("AdminType") && dr["AdminType"] != null && dr["AdminType"].ToString() != "") { model.AdminType = int.Parse((dr["AdminType"].ToString())); }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "") { model.IsEnabled = decimal.Parse((dr["IsEnabled"].ToString())); }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null) model.CreateBy = dr["CreateBy"].ToString();
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "") { model.CreateDate = DateTime.Parse((dr["CreateDate"].ToString())); }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null) model.ModifyBy = dr["ModifyBy"].ToString();
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "") { model.ModifyDate = DateTime.Parse((dr["ModifyDate"].ToString())); }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null) model.Remarks = dr["Remarks"].ToString();
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null) model.OperatorName = dr["OperatorName"].ToString();
            }
            return model;
        }

        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows.
        /// </summary>
        public static IList<AreaAdmin_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) { return null; }
            IList<AreaAdmin_Info> modelList = new List<AreaAdmin_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }
    }
}
