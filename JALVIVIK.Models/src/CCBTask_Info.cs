/*
 * Maps rows of the CCBTask_Info table onto a serializable task model: member ID, record ID,
 * transaction code, sync state and time, and three reserved text columns. It also holds member
 * properties that the ForeignKey attribute on MemberID lists from Member_Info. ToModel copies only
 * the task table's own columns and the inherited audit fields from a DataRow. ToList turns each
 * row of a DataTable into a model through ToModel.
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
    /// 实体类CCBTask_Info
    /// </summary>	
    [Serializable]
    [DataContract]
    [TableName("CCBTask_Info")]
    public class CCBTask_Info : AbsModel
    {
        #region Model
        /// <summary>
        /// The ForeignKey arguments name Member_Info, a list of its columns, ID, the text "left
        /// join" and the alias rm. ToModel itself does not read this attribute or any of the listed
        /// member columns.
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        [ForeignKey("Member_Info", "MemberNo,MemberName,Sex,Phone,MemberCardSN,MemberState,ReservedFieldsFri as ReservedFieldsFriM", "ID", "left join", "rm")]
        public string MemberID { get; set; }
        /// <summary>
        /// The properties from here to ReservedFieldsFriM have DataMember but no TableColumn.
        /// ToModel never assigns them, so after ToModel the strings stay null and Sex and
        /// MemberState stay 0 unless other code sets them.
        /// </summary>
        [DataMember]
        public string MemberNo { get; set; }
        [DataMember]
        public string MemberName { get; set; }
        [DataMember]
        public int Sex { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string IDType { get; set; }
        [DataMember]
        public string IDTypeName { get; set; }
        [DataMember]
        public string IDNO { get; set; }
        [DataMember]
        public string MemberCardSN { get; set; }
        [DataMember]
        public int MemberState { get; set; }
        /// <summary>
        /// Matches the alias in the ForeignKey column list. This keeps Member_Info's
        /// ReservedFieldsFri apart from the task's own ReservedFieldsFri property.
        /// </summary>
        [DataMember]
        public string ReservedFieldsFriM { get; set; }
        [DataMember]
        [TableColumn("RecordID")]
        public string RecordID { get; set; }
        [DataMember]
        [TableColumn("TxCode")]
        public string TxCode { get; set; }
        /// <summary>
        /// Nullable, so a DBNull or absent SynchState leaves null rather than 0. A cell holding 2
        /// parses to 2, and non-integer text throws FormatException.
        /// </summary>
        [DataMember]
        [TableColumn("SynchState")]
        public int? SynchState { get; set; }
        [DataMember]
        [TableColumn("SynchTime")]
        public DateTime? SynchTime { get; set; }
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }
        #endregion

        /// <summary>
        /// A null row returns a blank model. Each task column is copied only when present. DBNull
        /// string cells become "" since DBNull.ToString() is empty, and typed cells are parsed only
        /// when their text is non-empty.
        /// </summary>
        public static CCBTask_Info ToModel(DataRow dr)
        {
            CCBTask_Info model = new CCBTask_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    model.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("RecordID") && dr["RecordID"] != null)
                {
                    model.RecordID = dr["RecordID"].ToString();
                }
                if (dr.Table.Columns.Contains("TxCode") && dr["TxCode"] != null)
                {
                    model.TxCode = dr["TxCode"].ToString();
                }
                // The IsNullOrEmpty guard is what keeps int.Parse and DateTime.Parse from seeing
                // DBNull. Both parse with the current culture.
                if (dr.Table.Columns.Contains("SynchState") && dr["SynchState"] != null && !string.IsNullOrEmpty(dr["SynchState"].ToString()))
                {
                    model.SynchState = int.Parse(dr["SynchState"].ToString());
                }
                if (dr.Table.Columns.Contains("SynchTime") && dr["SynchTime"] != null && !string.IsNullOrEmpty(dr["SynchTime"].ToString()))
                {
                    model.SynchTime = DateTime.Parse(dr["SynchTime"].ToString());
                }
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
        /// Returns null for a null or empty table rather than an empty list. Otherwise it returns
        /// one ToModel result per row, in order.
        /// </summary>
        public static IList<CCBTask_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<CCBTask_Info> list = new List<CCBTask_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
