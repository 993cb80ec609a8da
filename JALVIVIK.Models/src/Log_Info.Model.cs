/*
 * Converts rows of the log table into Log_Info objects. ToModel fills one object from a DataRow,
 * copying only the columns that row's table has, and ToList applies it to each row of a DataTable.
 * The log's own text columns are copied as strings and LogNature is parsed as an integer.
 * IsEnabled and the create, modify and Remarks columns are handled the same way as in the other
 * models here.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Runtime.Serialization;

    /*
    * Log_Info:日志表，记录各个日志(Model)
    */
	[Serializable]
    [DataContract]
    [CP.Attribute.TableName("Log_Info")]
	public class Log_Info :AbsModel
	{
        #region Model Methods

        /// <summary>
        /// 商户ID
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("MerchantID")]
        public string MerchantID { get; set; }


        /// <summary>
        /// 日志类型
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("LogType")]
        public string LogType { get; set; }


        /// <summary>
        /// 日志目标（新增管理员：”xxx添加了管理员”、开通新功能：“开通了***模块“、修改商户：”平台修改了xx商户“、注销商户卡池： “平台注销了xx商户的xx卡池”）
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("LogObject")]
        public string LogObject { get; set; }


        /// <summary>
        /// 日志IP
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("LogIP")]
        public string LogIP { get; set; }


        /// <summary>
        /// 日志主机名
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("LogHostName")]
        public string LogHostName { get; set; }


        /// <summary>
        /// 日志内容
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("LogContent")]
        public string LogContent { get; set; }


        /// <summary>
        /// 日志性质 1-商户日志（商户端用户操作记录），2-平台日志（平台端用户操作记录），3-交易日志（每个用户在商户端还是平台端的交易记录）
        /// <para>默认值为:空</para>
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn("LogNature")]
        public int? LogNature { get; set; }


        /// <summary>
        /// A null row is not an error; the method returns a new Log_Info with nothing copied into
        /// it.
        /// </summary>
        public static Log_Info ToModel(System.Data.DataRow dr)
        {
            Log_Info model = new Log_Info();
            if (dr != null)
            {
                // Column presence is tested through the row's own table. A DataTable from a query
                // that omits a column therefore leaves the matching property untouched, instead of
                // the indexer throwing ArgumentException.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
					model.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
					model.MerchantID = dr["MerchantID"].ToString();
                }
                // LogType is kept as free text. A NULL in the database gives "" here, since
                // DBNull's text form is empty.
                if (dr.Table.Columns.Contains("LogType") && dr["LogType"] != null)
                {
					model.LogType = dr["LogType"].ToString();
                }
                if (dr.Table.Columns.Contains("LogObject") && dr["LogObject"] != null)
                {
					model.LogObject = dr["LogObject"].ToString();
                }
                if (dr.Table.Columns.Contains("LogIP") && dr["LogIP"] != null)
                {
					model.LogIP = dr["LogIP"].ToString();
                }
                if (dr.Table.Columns.Contains("LogHostName") && dr["LogHostName"] != null)
                {
					model.LogHostName = dr["LogHostName"].ToString();
                }
                if (dr.Table.Columns.Contains("LogContent") && dr["LogContent"] != null)
                {
					model.LogContent = dr["LogContent"].ToString();
                }
                // The empty-text guard keeps a NULL LogNature as null. A value of 3 becomes 3,
                // while text with a decimal point would make int.Parse throw.
                if (dr.Table.Columns.Contains("LogNature") && dr["LogNature"] != null && !string.IsNullOrEmpty(dr["LogNature"].ToString()))
				{
                    model.LogNature = int.Parse(dr["LogNature"].ToString());
                }
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
				{
                    // Empty text from a NULL leaves IsEnabled as it was; otherwise text such as
                    // "1" becomes 1m under the current culture.
                    model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
					model.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
				{
                    // The date is written by ToString and read back by DateTime.Parse under the
                    // same current culture, so it survives the trip apart from any fraction of a
                    // second.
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
            // Even a row lacking every column yields a non-null object.
            return model;
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt">要转换的DataTable</param>
        /// <returns>返回Model</returns>
        public static System.Collections.Generic.IList<Log_Info> ToList(System.Data.DataTable dt)
        {
            // Null or row-less input returns null, not an empty list, so a caller running foreach
            // on the result must guard against null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            System.Collections.Generic.List<Log_Info> types = new System.Collections.Generic.List<Log_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // One Log_Info is appended per row, in row order. An exception from ToModel on any
                // row stops the loop and discards the list.
                types.Add(ToModel(dr));
            }
            return types;
        }
        #endregion
	}
}
