/*
 * Builds Deliveries_Info objects from DataTable rows. Each holds a member reference, recipient
 * name, ID number, phone, address and relationship, two money amounts, a numeric delivery method
 * and the DeliveriesJSH and DeliveriesDAH strings. ToList calls ToModel once per row. ToModel
 * tests each column for presence before reading it, so partial result sets still map, and absent
 * or blank typed columns stay null. It also fills ID, IsEnabled, CreateBy, CreateDate, ModifyBy,
 * ModifyDate and Remarks, which this class does not declare. The attributes mark the type for
 * serialization and name the table and columns that ToModel reads.
 */
using System;
using CP.Attribute;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    [Serializable]
    [DataContract]
    [TableName("Deliveries_Info")]
    public class Deliveries_Info : AbsModel
    {
        #region 给实体类赋值
        [DataMember]
        [TableColumn("MemberID")]
        public string MemberID { get; set; }
        [DataMember]
        [TableColumn("DeliveriesName")]
        public string DeliveriesName { get; set; }
        [DataMember]
        [TableColumn("DeliveriesIDNO")]
        public string DeliveriesIDNO { get; set; }
        [DataMember]
        [TableColumn("DeliveriesPhone")]
        public string DeliveriesPhone { get; set; }
        [DataMember]
        [TableColumn("DeliveriesAddr")]
        public string DeliveriesAddr { get; set; }
        [DataMember]
        [TableColumn("FamilyRelations")]
        public string FamilyRelations { get; set; }
        /// <summary>
        /// Amount and ReceiptsAmount are separate nullable decimals. Nothing here relates one to
        /// the other or computes either.
        /// </summary>
        [DataMember]
        [TableColumn("Amount")]
        public Nullable<decimal> Amount { get; set; }
        [DataMember]
        [TableColumn("ReceiptsAmount")]
        public Nullable<decimal> ReceiptsAmount { get; set; }
        /// <summary>
        /// Nullable int read with int.Parse, so only whole-number text maps. A blank cell leaves it
        /// null.
        /// </summary>
        [DataMember]
        [TableColumn("DeliveryMethod")]
        public Nullable<int> DeliveryMethod { get; set; }
        [DataMember]
        [TableColumn("DeliveriesJSH")]
        public string DeliveriesJSH { get; set; }
        [DataMember]
        [TableColumn("DeliveriesDAH")]
        public string DeliveriesDAH { get; set; }
        #endregion

        #region 转换实体类
        /// <summary>
        /// 把DataRow转化为实体类型对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static Deliveries_Info ToModel(DataRow dr)
        {
            // Built before the null test, so a null row yields an instance with every property
            // unset rather than null.
            Deliveries_Info data = new Deliveries_Info();
            if (dr != null)
            {
                // Only the table's column set and a null reference are tested. A DBNull cell
                // passes and becomes an empty string for the string columns.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    data.ID = dr["ID"].ToString();  
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
                {
                    data.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("DeliveriesName") && dr["DeliveriesName"] != null)
                {
                    data.DeliveriesName = dr["DeliveriesName"].ToString();
                }
                if (dr.Table.Columns.Contains("DeliveriesIDNO") && dr["DeliveriesIDNO"] != null)
                {
                    data.DeliveriesIDNO = dr["DeliveriesIDNO"].ToString();
                }
                if (dr.Table.Columns.Contains("DeliveriesPhone") && dr["DeliveriesPhone"] != null)
                {
                    data.DeliveriesPhone = dr["DeliveriesPhone"].ToString();
                }
                if (dr.Table.Columns.Contains("DeliveriesAddr") && dr["DeliveriesAddr"] != null)
                {
                    data.DeliveriesAddr = dr["DeliveriesAddr"].ToString();
                }
                if (dr.Table.Columns.Contains("FamilyRelations") && dr["FamilyRelations"] != null)
                {
                    data.FamilyRelations = dr["FamilyRelations"].ToString();
                }
                // The empty-string test skips DBNull before parsing. A cell holding 120.50 becomes
                // "120.50" and then 120.50m, and non-numeric text throws FormatException.
                if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
                {
                    data.Amount = decimal.Parse(dr["Amount"].ToString());
                }
                if (dr.Table.Columns.Contains("ReceiptsAmount") && dr["ReceiptsAmount"] != null && !string.IsNullOrEmpty(dr["ReceiptsAmount"].ToString()))
                {
                    data.ReceiptsAmount = decimal.Parse(dr["ReceiptsAmount"].ToString());
                }
                // A cell holding 2 becomes 2, while text such as "2.0" makes int.Parse throw
                // FormatException.
                if (dr.Table.Columns.Contains("DeliveryMethod") && dr["DeliveryMethod"] != null && !string.IsNullOrEmpty(dr["DeliveryMethod"].ToString()))
                {
                    data.DeliveryMethod = int.Parse(dr["DeliveryMethod"].ToString());
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    data.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    data.CreateBy = dr["CreateBy"].ToString();
                }
                // Both the formatting and DateTime.Parse use the current culture, and unparseable
                // text throws FormatException.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    data.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    data.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    data.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    data.Remarks = dr["Remarks"].ToString();
                }
                // These two are read after the shared columns. Each check writes a different
                // property, so the order of the blocks does not change the result.
                if (dr.Table.Columns.Contains("DeliveriesJSH") && dr["DeliveriesJSH"] != null)
                {
                    data.DeliveriesJSH = dr["DeliveriesJSH"].ToString();
                }
                if (dr.Table.Columns.Contains("DeliveriesDAH") && dr["DeliveriesDAH"] != null)
                {
                    data.DeliveriesDAH = dr["DeliveriesDAH"].ToString();
                }
            }
            return data;
        }
        /// <summary>
        /// 把DataTable转化为实体类型对象集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Deliveries_Info> ToList(DataTable dt)
        {
            // A null or empty table returns null, not an empty list, so callers must check for
            // null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<Deliveries_Info> ts = new List<Deliveries_Info>();
            // Rows map in table order with one entry each. A parse failure in any row ends the
            // loop and returns nothing.
            foreach (DataRow dr in dt.Rows)
            {
                //DTO 转换为实体类
                ts.Add(ToModel(dr));
            }
            return ts;
        }
        #endregion
    }
}
