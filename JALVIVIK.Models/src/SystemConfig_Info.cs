/*
 * Reads system parameter rows into SystemConfig_Info objects. Each row holds a merchant, a
 * numbered parameter and its value as text. ToList sends each DataTable row through ToModel.
 * ToModel copies only the columns present and parses ParameterNo and the dates, and it leaves them
 * unset when their text is empty.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// The TableColumn strings are the column names ToModel reads, so the two must stay in step.
    /// </summary>
    [Serializable]
    [DataContract]
    [JALVIVIK.Attribute.TableName("SystemConfig_Info")]
    public class SystemConfig_Info  : AbsModel
    {
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        /// <summary>
        /// Nullable, so a row without a parameter number keeps null here instead of 0.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ParameterNo")]
        public int? ParameterNo { get; set; }
        /// <summary>
        /// Kept as raw text. Any conversion to a number or flag is left to the code that reads it.
        /// </summary>
        [DataMember]
        [JALVIVIK.Attribute.TableColumn("ParameterValue")]
        public string ParameterValue { get; set; }
        public static SystemConfig_Info ToModel(DataRow dr)
        {
            SystemConfig_Info model = new SystemConfig_Info();
            // A null row yields an empty model rather than an exception.
            if (dr != null)
            {
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    model.MerchantID = dr["MerchantID"].ToString();
                }
                // The empty-text test skips NULL cells, which print as "". A cell printing "7"
                // gives 7, and "7.5" or other non-integer text throws a FormatException.
                if (dr.Table.Columns.Contains("ParameterNo") && dr["ParameterNo"] != null && !string.IsNullOrEmpty(dr["ParameterNo"].ToString()))
                {
                    model.ParameterNo = int.Parse(dr["ParameterNo"].ToString());
                }
                // A NULL cell passes the null test as DBNull and is stored as "", not null.
                if (dr.Table.Columns.Contains("ParameterValue") && dr["ParameterValue"] != null)
                {
                    model.ParameterValue = dr["ParameterValue"].ToString();
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    model.IsEnabled =decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    model.CreateDate =DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    model.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    model.ModifyDate =DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if(dr.Table.Columns.Contains("Remarks")&& dr["Remarks"] != null)
                {
					model.Remarks=dr["Remarks"].ToString();
				}
            }
            return model;
        }
        /// <summary>
        /// DataTable转化成对象列表
        /// <param name="dt">查询表</param>
        /// </summary>
        public static IList<SystemConfig_Info> ToList(DataTable dt)
        {
            // A null or empty table returns null, not an empty list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                List<SystemConfig_Info> list = new List<SystemConfig_Info>();
                // Row order is kept. A parse error in any row aborts the whole conversion.
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(SystemConfig_Info.ToModel(dr));
                }
                return list;
            }
        }
    }
}
