/*
 * Maps rows of the CCBReconciliation_Info table onto a serializable model of a reconciliation
 * record: merchant, user, pay category, bank serial number, amount, time, state and record ID.
 * ToModel copies one DataRow column by column, reading only the columns the row's table actually
 * has. It fills both the class's own properties and the audit fields inherited from AbsModel.
 * ToList runs ToModel over every row of a DataTable. The class holds no state beyond each
 * instance's properties, so the two static methods can be called in any order.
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
    /// 实体类CCBReconciliation_Info
    /// </summary>	
    [Serializable]
    [DataContract]
    [TableName("CCBReconciliation_Info")]
    public class CCBReconciliation_Info : AbsModel
    {
        #region Model
        /// <summary>
        /// Each property carries DataMember, so DataContractSerializer writes it. Its TableColumn
        /// text matches the exact key that ToModel uses to look the column up in the row.
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [TableColumn("UserNo")]
        public string UserNo { get; set; }
        [DataMember]
        [TableColumn("PayCategory")]
        public string PayCategory { get; set; }
        [DataMember]
        [TableColumn("BankSerialNo")]
        public string BankSerialNo { get; set; }
        /// <summary>
        /// Nullable so that a missing column or a DBNull cell leaves null rather than 0. The same
        /// holds for PayTime and ReconciliationState below.
        /// </summary>
        [DataMember]
        [TableColumn("PayAmount")]
        public decimal? PayAmount { get; set; }
        [DataMember]
        [TableColumn("PayTime")]
        public DateTime? PayTime { get; set; }
        [DataMember]
        [TableColumn("ReconciliationState")]
        public int? ReconciliationState { get; set; }
        [DataMember]
        [TableColumn("RecordID")]
        public string RecordID { get; set; }
        #endregion

        /// <summary>
        /// A null row gives a new model with every property at its default. Otherwise each column
        /// is copied only if the table contains it, so a query that selects just ID and PayTime
        /// maps without an exception and leaves the rest unset.
        /// </summary>
        public static CCBReconciliation_Info ToModel(DataRow dr)
        {
            CCBReconciliation_Info model = new CCBReconciliation_Info();
            if (dr != null)
            {
                // The `!= null` test passes for DBNull, and DBNull.ToString() is an empty string.
                // A DBNull cell in a string column therefore becomes "" rather than null.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("UserNo") && dr["UserNo"] != null)
                {
                    model.UserNo = dr["UserNo"].ToString();
                }
                if (dr.Table.Columns.Contains("PayCategory") && dr["PayCategory"] != null)
                {
                    model.PayCategory = dr["PayCategory"].ToString();
                }
                if (dr.Table.Columns.Contains("BankSerialNo") && dr["BankSerialNo"] != null)
                {
                    model.BankSerialNo = dr["BankSerialNo"].ToString();
                }
                // For typed columns, the IsNullOrEmpty test is what keeps DBNull away from
                // decimal.Parse. A cell holding 25.80 gives 25.80m, and DBNull leaves PayAmount
                // null. Parse uses the current culture, and text it cannot read throws
                // FormatException out of ToModel.
                if (dr.Table.Columns.Contains("PayAmount") && dr["PayAmount"] != null && !string.IsNullOrEmpty(dr["PayAmount"].ToString()))
                {
                    model.PayAmount = decimal.Parse(dr["PayAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("PayTime") && dr["PayTime"] != null && !string.IsNullOrEmpty(dr["PayTime"].ToString()))
                {
                    model.PayTime = DateTime.Parse(dr["PayTime"].ToString());
                }
                if (dr.Table.Columns.Contains("ReconciliationState") && dr["ReconciliationState"] != null && !string.IsNullOrEmpty(dr["ReconciliationState"].ToString()))
                {
                    model.ReconciliationState = int.Parse(dr["ReconciliationState"].ToString());
                }
                if (dr.Table.Columns.Contains("RecordID") && dr["RecordID"] != null)
                {
                    model.RecordID = dr["RecordID"].ToString();
                }
                // IsEnabled and the audit fields below are inherited members. IsEnabled is parsed
                // as a decimal, so a cell holding 1 gives 1m.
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
            }
            return model;
        }

        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows, so callers must
        /// check for null before iterating. Otherwise it builds one model per row, in row order.
        /// </summary>
        public static IList<CCBReconciliation_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<CCBReconciliation_Info> list = new List<CCBReconciliation_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
