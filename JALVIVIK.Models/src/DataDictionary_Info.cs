/*
 * Builds DataDictionary_Info objects from the rows of a DataTable. ToList passes each row to
 * ToModel, and ToModel copies whichever known columns the row's table has onto a fresh instance.
 * It also fills ID, IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks, which this
 * class uses but does not declare. The attributes mark the type for data-contract and binary
 * serialization. The TableName and TableColumn strings are the same names that ToModel reads.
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
    [TableName("DataDictionary_Info")]
    public class DataDictionary_Info : AbsModel
    {
        #region 给实体类赋值
        [DataMember]
        [TableColumn("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [TableColumn("Node")]
        public Nullable<int> Node { get; set; }
        [DataMember]
        [TableColumn("ParentNode")]
        public Nullable<int> ParentNode { get; set; }
        [DataMember]
        [TableColumn("DictionaryContent")]
        public string DictionaryContent { get; set; }
        [DataMember]
        [TableColumn("Dictionarydescribe")]
        public string Dictionarydescribe { get; set; }
        [DataMember]
        [TableColumn("DictionarySort")]
        public Nullable<int> DictionarySort { get; set; }
        #endregion

        #region 转换实体类
        /// <summary>
        /// 把DataRow转化为实体类型对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static DataDictionary_Info ToModel(DataRow dr)
        {
            // The instance is created before the null test, so a null row returns an object with
            // every property at its default, never null.
            DataDictionary_Info data = new DataDictionary_Info();
            if (dr != null)
            {
                // Each column is read only when the table has it. A query that selects fewer
                // columns still maps, and the missing properties keep their defaults. A DBNull
                // cell is not null, so it passes this test and ToString turns it into an empty
                // string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    data.ID = dr["ID"].ToString();  
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    data.MerchantID = dr["MerchantID"].ToString();
                }
                // The extra empty-string test is what skips DBNull for typed columns. A cell
                // holding 7 gives "7" and then 7. Text that is not a whole number, such as "7.5",
                // makes int.Parse throw FormatException.
                if (dr.Table.Columns.Contains("Node") && dr["Node"] != null && !string.IsNullOrEmpty(dr["Node"].ToString()))
                {
                    data.Node = int.Parse(dr["Node"].ToString());
                }
                if (dr.Table.Columns.Contains("ParentNode") && dr["ParentNode"] != null && !string.IsNullOrEmpty(dr["ParentNode"].ToString()))
                {
                    data.ParentNode = int.Parse(dr["ParentNode"].ToString());
                }
                if (dr.Table.Columns.Contains("DictionaryContent") && dr["DictionaryContent"] != null)
                {
                    data.DictionaryContent = dr["DictionaryContent"].ToString();
                }
                if (dr.Table.Columns.Contains("Dictionarydescribe") && dr["Dictionarydescribe"] != null)
                {
                    data.Dictionarydescribe = dr["Dictionarydescribe"].ToString();
                }
                if (dr.Table.Columns.Contains("DictionarySort") && dr["DictionarySort"] != null && !string.IsNullOrEmpty(dr["DictionarySort"].ToString()))
                {
                    data.DictionarySort = int.Parse(dr["DictionarySort"].ToString());
                }
                // IsEnabled is parsed as decimal, so a stored 1 or 0 becomes 1m or 0m, and a blank
                // cell leaves it unset.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    data.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    data.CreateBy = dr["CreateBy"].ToString();
                }
                // ToString and DateTime.Parse both use the current culture, so the text is
                // formatted and read back under the same rules.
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
        public static IList<DataDictionary_Info> ToList(DataTable dt)
        {
            // A null table or one with no rows gives null, not an empty list, so callers must test
            // for null before looping.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<DataDictionary_Info> ts = new List<DataDictionary_Info>();
            // Rows are converted in table order, one entry per row. An exception from ToModel on
            // any row ends the loop, and no list is returned.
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
