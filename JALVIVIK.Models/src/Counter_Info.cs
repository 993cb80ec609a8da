/*
 * Maps rows of the Counter_Info table onto a serializable counter model: business ID, VPos ID, Pos
 * ID and merchant number, plus the inherited audit fields. ToModel reads a DataRow and copies each
 * column only when the table contains it. ToList maps every row of a DataTable through ToModel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 实体类Counter_Info
    /// </summary>	
    [Serializable]
    [DataContract]
    [TableName("Counter_Info")]
    public class Counter_Info : AbsModel
    {
        #region Model
        /// <summary>
        /// The ForeignKey arguments name Business_Info, its BusinessName column, ID, the text "left
        /// join" and the alias ab. ToModel does not read this attribute.
        /// </summary>
        [DataMember]
        [TableColumn("BusinessID")]
        [ForeignKey("Business_Info", "BusinessName", "ID", "left join", "ab")]
        public string BusinessID { get; set; }
        [DataMember]
        [TableColumn("VPosID")]
        public string VPosID { get; set; }
        [DataMember]
        [TableColumn("PosID")]
        public string PosID { get; set; }
        [DataMember]
        [TableColumn("MerchantNo")]
        public string MerchantNo { get; set; }
        #endregion

        /// <summary>
        /// A null row gives a blank model. Each assignment stands alone, so the order of the column
        /// checks does not affect the result, and MerchantNo is read last. DBNull string cells
        /// become "".
        /// </summary>
        public static Counter_Info ToModel(DataRow dr)
        {
            Counter_Info model = new Counter_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("BusinessID") && dr["BusinessID"] != null)
                {
                    model.BusinessID = dr["BusinessID"].ToString();
                }
                if (dr.Table.Columns.Contains("VPosID") && dr["VPosID"] != null)
                {
                    model.VPosID = dr["VPosID"].ToString();
                }
                if (dr.Table.Columns.Contains("PosID") && dr["PosID"] != null)
                {
                    model.PosID = dr["PosID"].ToString();
                }
                // Only IsEnabled, CreateDate and ModifyDate are parsed in this class. The
                // empty-text check skips DBNull, and unreadable text throws FormatException.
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
                if (dr.Table.Columns.Contains("MerchantNo") && dr["MerchantNo"] != null)
                {
                    model.MerchantNo = dr["MerchantNo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// Gives null instead of an empty list for a null or zero-row table. Otherwise it returns
        /// one model per row, in order.
        /// </summary>
        public static IList<Counter_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<Counter_Info> list = new List<Counter_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
