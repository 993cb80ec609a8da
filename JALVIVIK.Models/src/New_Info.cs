/*
 * Maps one message record (its type flag, content text, six extra parameter strings, a details
 * link, and push status and time) between database rows and a serializable object. ToList walks
 * every row of a DataTable and hands each row to ToModel. ToModel copies only the columns the
 * row's table actually has, so a query can select a subset of columns and the rest keep their
 * defaults. The inherited ID, IsEnabled and create/modify audit fields are filled in the same
 * pass, and no state is shared between calls.
 */
using System;
using JALVIVIK.Attribute;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 消息
    /// </summary>
    [DataContract]
    [Serializable]
    [TableName("New_Info")]
    public class New_Info : AbsModel
    {	       
        /// <summary>
        /// 推送消息对象 0为个人 1为全员
        /// </summary>
        [DataMember]
        [TableColumn("NewType")]
        public int? NewType { get; set; }

        /// <summary>
        /// Copied from the OpenID column as text. A database NULL arrives as DBNull, whose ToString
        /// yields an empty string, so this becomes "" rather than null.
        /// </summary>
        [DataMember]
        [TableColumn("OpenID")]
        public string OpenID { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        [DataMember]
        [TableColumn("MessageContent")]
        public string MessageContent { get; set; }

        /// <summary>
        /// 参数1
        /// </summary>
        [DataMember]
        [TableColumn("MessageContent1")]
        public string MessageContent1 { get; set; }

        /// <summary>
        /// 参数2
        /// </summary>
        [DataMember]
        [TableColumn("MessageContent2")]
        public string MessageContent2 { get; set; }

        /// <summary>
        /// 参数3
        /// </summary>
        [DataMember]
        [TableColumn("MessageContent3")]
        public string MessageContent3 { get; set; }

        /// <summary>
        /// 参数4
        /// </summary>
        [DataMember]
        [TableColumn("MessageContent4")]
        public string MessageContent4 { get; set; }

        /// <summary>
        /// 参数5
        /// </summary>
        [DataMember]
        [TableColumn("MessageContent5")]
        public string MessageContent5 { get; set; }

        /// <summary>
        /// 参数6
        /// </summary>
        [DataMember]
        [TableColumn("MessageContent6")]
        public string MessageContent6 { get; set; }

        /// <summary>
        /// 详情
        /// </summary>
        [DataMember]
        [TableColumn("DetailsUrl")]
        public string DetailsUrl { get; set; }

        /// <summary>
        /// 是否推送消息 1推送成功 2推送失败
        /// </summary>
        [DataMember]
        [TableColumn("IsPush")]
        public int? IsPush { get; set; }

        /// <summary>
        /// 推送时间
        /// </summary>
        [DataMember]
        [TableColumn("PushTime")]
        public DateTime? PushTime { get; set; }
		
		
        /// <summary>
        ///  DataRow转换成实体
        /// </summary>
        public static New_Info ToModel(DataRow dr)
        {
           
            // The model is created before the null check, so a null row yields an instance with
            // every property at its default instead of null.
            New_Info model = new New_Info();
            if (dr != null)
            {
                // Columns.Contains guards against result sets that omit a column, because indexing
                // the row with a missing column name throws. The != null test does not catch
                // DBNull.Value, so a NULL ID becomes "".
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    model.ID = dr["ID"].ToString();
                }
                // Nullable numeric fields add an IsNullOrEmpty check because DBNull turns into an
                // empty string and int.Parse("") would throw, so a NULL NewType stays null. Text
                // that is not a whole number, such as "1.5", still makes int.Parse throw a
                // FormatException and ends the whole conversion.
                if (dr.Table.Columns.Contains("NewType") && dr["NewType"] != null && !string.IsNullOrEmpty(dr["NewType"].ToString()))
                {
                    model.NewType = int.Parse(dr["NewType"].ToString());
                }

                if (dr.Table.Columns.Contains("OpenID") && dr["OpenID"] != null)
                {
                    model.OpenID = dr["OpenID"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent") && dr["MessageContent"] != null)
                {
                    model.MessageContent = dr["MessageContent"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent1") && dr["MessageContent1"] != null)
                {
                    model.MessageContent1 = dr["MessageContent1"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent2") && dr["MessageContent2"] != null)
                {
                    model.MessageContent2 = dr["MessageContent2"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent3") && dr["MessageContent3"] != null)
                {
                    model.MessageContent3 = dr["MessageContent3"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent4") && dr["MessageContent4"] != null)
                {
                    model.MessageContent4 = dr["MessageContent4"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent5") && dr["MessageContent5"] != null)
                {
                    model.MessageContent5 = dr["MessageContent5"].ToString();
                }
                if (dr.Table.Columns.Contains("MessageContent6") && dr["MessageContent6"] != null)
                {
                    model.MessageContent6 = dr["MessageContent6"].ToString();
                }
                if (dr.Table.Columns.Contains("DetailsUrl") && dr["DetailsUrl"] != null)
                {
                    model.DetailsUrl = dr["DetailsUrl"].ToString();
                }

                // IsPush follows the same rule: empty text is skipped, so an unset push status
                // stays null rather than becoming 0.
                if (dr.Table.Columns.Contains("IsPush") && dr["IsPush"] != null && !string.IsNullOrEmpty(dr["IsPush"].ToString()))
                {
                    model.IsPush = int.Parse(dr["IsPush"].ToString());
                }
                // DateTime.Parse reads back the value's ToString text under the current culture,
                // and an unparsable string throws. Empty text from a NULL leaves PushTime null.
                if (dr.Table.Columns.Contains("PushTime") && dr["PushTime"] != null && !string.IsNullOrEmpty(dr["PushTime"].ToString()))
                {
                    model.PushTime = DateTime.Parse(dr["PushTime"].ToString());
                }
                // IsEnabled is parsed as a decimal, so both "1" and "1.0" are accepted here,
                // unlike the int fields above.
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
        ///  DataTable转换成List
        /// </summary>
        public static IList<New_Info> ToList(DataTable dt)
        {
            // An absent or empty table returns null rather than an empty list, so callers must
            // check for null before iterating or counting.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<New_Info> modelList = new List<New_Info>();
            // Rows are converted in table order, one model per row, so a list index matches its
            // row index.
            foreach (DataRow dr in dt.Rows)
            {
                New_Info model = ToModel(dr);
                modelList.Add(model);
            }
            return modelList;
        }
    }
}
