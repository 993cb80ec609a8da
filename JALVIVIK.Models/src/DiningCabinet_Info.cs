/*
 * Builds DiningCabinet_Info objects from DataTable rows. Each carries a merchant reference, a
 * cabinet number, a cabinet ID, a name and an address, all as strings. ToList converts row by row
 * through ToModel. ToModel reads only the columns the row's table contains, and it also fills ID,
 * IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks, which this class does not
 * declare. The attributes mark the type for data-contract and binary serialization and name the
 * table and columns that ToModel reads.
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
    [TableName("DiningCabinet_Info")]
    public class DiningCabinet_Info : AbsModel
    {
        #region 给实体类赋值
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// DiningCabinetNo and DiningCabinetID are separate columns mapped independently, and
        /// nothing here requires them to agree.
        /// </summary>
        [DataMember]
        [TableColumn("DiningCabinetNo")]
        public string DiningCabinetNo { get; set; }
        [DataMember]
        [TableColumn("DiningCabinetID")]
        public string DiningCabinetID { get; set; }
        [DataMember]
        [TableColumn("DiningCabinetName")]
        public string DiningCabinetName { get; set; }
        [DataMember]
        [TableColumn("DiningCabinetAddr")]
        public string DiningCabinetAddr { get; set; }
        #endregion

        #region 转换实体类
        /// <summary>
        /// 把DataRow转化为实体类型对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static DiningCabinet_Info ToModel(DataRow dr)
        {
            // Created before the null check, so a null row returns an instance whose properties
            // are all unset, never null.
            DiningCabinet_Info data = new DiningCabinet_Info();
            if (dr != null)
            {
                // A DBNull cell is not null, so it passes this test, and ToString gives an empty
                // string for the string properties.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    data.ID = dr["ID"].ToString();  
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    data.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("DiningCabinetNo") && dr["DiningCabinetNo"] != null)
                {
                    data.DiningCabinetNo = dr["DiningCabinetNo"].ToString();
                }
                if (dr.Table.Columns.Contains("DiningCabinetID") && dr["DiningCabinetID"] != null)
                {
                    data.DiningCabinetID = dr["DiningCabinetID"].ToString();
                }
                if (dr.Table.Columns.Contains("DiningCabinetName") && dr["DiningCabinetName"] != null)
                {
                    data.DiningCabinetName = dr["DiningCabinetName"].ToString();
                }
                if (dr.Table.Columns.Contains("DiningCabinetAddr") && dr["DiningCabinetAddr"] != null)
                {
                    data.DiningCabinetAddr = dr["DiningCabinetAddr"].ToString();
                }
                // IsEnabled and the two dates also test for empty text, because DBNull renders as
                // an empty string. A blank cell is skipped and the property stays unset.
                // Non-numeric text throws FormatException from decimal.Parse.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    data.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    data.CreateBy = dr["CreateBy"].ToString();
                }
                // DateTime.Parse reads the text that ToString produced, and both use the current
                // culture. Unparseable text throws FormatException.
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
            }
            return data;
        }
        /// <summary>
        /// 把DataTable转化为实体类型对象集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<DiningCabinet_Info> ToList(DataTable dt)
        {
            // Null or row-less input gives null rather than an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<DiningCabinet_Info> ts = new List<DiningCabinet_Info>();
            // One entry per row in table order. Any exception from ToModel ends the conversion
            // without returning a list.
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
