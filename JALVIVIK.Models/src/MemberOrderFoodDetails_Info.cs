/*
 * Maps database rows into MemberOrderFoodDetails_Info objects, one per line item that links an
 * order to a weekly food entry with an amount, a number of copies, a total and a state. ToModel
 * reads one DataRow, copying or parsing only the columns that are present and not empty. ToList
 * runs ToModel over every row of a table. Neither method holds state.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Attribute;
using JALVIVIK.Models;

namespace JALVIVIK.Models
{
    [Serializable]
    [DataContract]
    [TableName("MemberOrderFoodDetails_Info")]
    public class MemberOrderFoodDetails_Info : AbsModel
    {


        [DataMember]
        [TableColumn("MemberOrderFoodID")]
        public string MemberOrderFoodID { get; set; }

        [DataMember]
        [TableColumn("WeeklyFoodDetailsID")]
        public string WeeklyFoodDetailsID { get; set; }

        [DataMember]
        [TableColumn("Amount")]
        public decimal? Amount { get; set; }

        [DataMember]
        [TableColumn("CopiesNo")]
        public decimal? CopiesNo { get; set; }

        /// <summary>
        /// TotalAmount is read as stored; nothing in this class works it out from Amount and
        /// CopiesNo.
        /// </summary>
        [DataMember]
        [TableColumn("TotalAmount")]
        public decimal? TotalAmount { get; set; }

        [DataMember]
        [TableColumn("State")]
        public int? State { get; set; }

        /// <summary>
        /// Each column is copied only when the row's table has it, and numbers and dates are parsed
        /// from the value's text in the current culture, so text that does not parse throws and
        /// stops the mapping. A null row yields a model whose properties all keep their defaults.
        /// </summary>
        public static MemberOrderFoodDetails_Info ToModel(DataRow dr)
        {
            MemberOrderFoodDetails_Info model = new MemberOrderFoodDetails_Info();
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }

                // A database null comes back as DBNull.Value, which passes the null check and
                // becomes "", so the ID string properties hold "" rather than null for null
                // columns.
                if (dr.Table.Columns.Contains("MemberOrderFoodID") && dr["MemberOrderFoodID"] != null)
                {
                    model.MemberOrderFoodID = dr["MemberOrderFoodID"].ToString();
                }

                if (dr.Table.Columns.Contains("WeeklyFoodDetailsID") && dr["WeeklyFoodDetailsID"] != null)
                {
                    model.WeeklyFoodDetailsID = dr["WeeklyFoodDetailsID"].ToString();
                }

                // DBNull.Value.ToString() is "", so a NULL Amount skips this branch and Amount
                // stays null. A stored 12.5 becomes "12.5" and then 12.5m.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    model.Amount = decimal.Parse(dr["Amount"].ToString());
                }

                if (dr.Table.Columns.Contains("CopiesNo") && dr["CopiesNo"] != null && !string.IsNullOrEmpty(dr["CopiesNo"].ToString()))
                {
                    model.CopiesNo = decimal.Parse(dr["CopiesNo"].ToString());
                }

                if (dr.Table.Columns.Contains("TotalAmount") && dr["TotalAmount"] != null && !string.IsNullOrEmpty(dr["TotalAmount"].ToString()))
                {
                    model.TotalAmount = decimal.Parse(dr["TotalAmount"].ToString());
                }

                // State is parsed as an int, so a decimal value such as "1.0" in this column
                // throws FormatException.
                if (dr.Table.Columns.Contains("State") && dr["State"] != null && !string.IsNullOrEmpty(dr["State"].ToString()))
                {
                    model.State = int.Parse(dr["State"].ToString());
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
        /// Returns null for a null or empty table instead of an empty list, so callers must check
        /// before they iterate. Otherwise it holds one model per row, in row order.
        /// </summary>
        public static IList<MemberOrderFoodDetails_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<MemberOrderFoodDetails_Info> modelList = new List<MemberOrderFoodDetails_Info>();
                foreach (DataRow dr in dt.Rows)
                {
                    modelList.Add(ToModel(dr));
                }

                return modelList;
            }
        }
    }
}
