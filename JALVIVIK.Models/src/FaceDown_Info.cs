/*
 * Holds one row of the FaceDown_Info table, which links a MemberID and a TerminalID with type,
 * state and time values, and converts database rows into this object. Columns of the table itself
 * carry TableColumn and DataMember attributes. Member and terminal details come from the tables
 * named in the two ForeignKey attributes and land in plain properties with matching names. ToModel
 * copies whichever of these columns a DataRow actually has, and ToList applies it to every row of
 * a DataTable, so a query may select any subset of columns. Audit fields such as CreateBy and
 * IsEnabled are inherited from AbsModel and filled the same way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using JALVIVIK.Attribute;

namespace JALVIVIK.Models
{
    /// <summary>
    /// FaceDown_Info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("FaceDown_Info")]
    public class FaceDown_Info : AbsModel
    {
        /// <summary>
        /// Stored as text, and ToModel copies it with ToString. A database NULL, which a DataRow
        /// holds as DBNull.Value, therefore becomes an empty string here rather than null.
        /// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
        /// <summary>
        /// 商户ID
        /// </summary>
        public string MerchantID { get; set; }

        /// <summary>
        /// The ForeignKey attribute lists the Member_Info columns whose names match the undecorated
        /// properties below. Those properties have no TableColumn or DataMember attribute, so only
        /// ToModel fills them, when the row carries same-named columns. DataContract serialization
        /// leaves them out.
        /// </summary>
        [DataMember]
        [TableColumn("MemberID")]
        [ForeignKey("Member_Info","MemberNo,MemberName,MemberCardNo,MemberCardSN,PinCode,AccountTime,Period,FaceFeatureCode,MemberPic,MemberState","ID","left join","fm")]
        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberID { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberNo
        {
            get;
            set;
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName
        {
            get;
            set;
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberCardNo
        {
            get;
            set;
        }
        /// <summary>
        /// 会员卡序列号
        /// </summary>
        public string MemberCardSN
        {
            get;
            set;
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string PinCode
        {
            get;
            set;
        }
        /// <summary>
        /// 开户日
        /// </summary>
        public DateTime? AccountTime
        {
            // Nullable, so a missing or NULL column leaves it null. Otherwise ToModel parses the
            // column's text form with DateTime.Parse under the current culture.
            get;
            set;
        }
        /// <summary>
        /// 到期日
        /// </summary>
        public DateTime? Period
        {
            get;
            set;
        }
        /// <summary>
        /// 人脸特征码
        /// </summary>
        public string FaceFeatureCode
        {
            get;
            set;
        }
        /// <summary>
        /// 会员照片
        /// </summary>
        public string MemberPic
        {
            get;
            set;
        }
        /// <summary>
        /// 会员状态
        /// </summary>
        public int? MemberState
        {
            // Filled through int.Parse, so stored text that is not a whole number, such as "1.5",
            // makes ToModel throw a FormatException.
            get;
            set;
        }
        /// <summary>
        /// Same pattern as MemberID: the four Terminal_Info columns listed here match TerminalCode,
        /// TerminalNo, TerminalName and IsOnline below. Those four again lack TableColumn and
        /// DataMember.
        /// </summary>
        [DataMember]
        [TableColumn("TerminalID")]
        [ForeignKey("Terminal_Info","TerminalCode,TerminalNo,TerminalName,IsOnline","ID","left join","ft")]
        /// <summary>
        /// 设备ID
        /// </summary>
        public string TerminalID { get; set; }
        /// <summary>
        /// 终端编号
        /// </summary>
        public string TerminalCode
        {
            get;
            set;
        }
        /// <summary>
        /// 品牌编号
        /// </summary>
        public string TerminalNo
        {
            get;
            set;
        }
        /// <summary>
        /// 终端名称
        /// </summary>
        public string TerminalName
        {
            get;
            set;
        }
        /// <summary>
        /// 是否在线
        /// </summary>
        public int? IsOnline
        {
            get;
            set;
        }
        /// <summary>
        /// DownType, AuthType and DownState are nullable ints. A row without a value leaves them
        /// null rather than zero.
        /// </summary>
        [DataMember]
        [TableColumn("DownType")]
        /// <summary>
        /// 下发类型
        /// </summary>
        public int? DownType { get; set; }
        [DataMember]
        [TableColumn("AuthType")]
        /// <summary>
        /// 授权方式
        /// </summary>
        public int? AuthType { get; set; }
        [DataMember]
        [TableColumn("DownState")]
        /// <summary>
        /// 下发状态
        /// </summary>
        public int? DownState { get; set; }
        /// <summary>
        /// Nullable, so absence of a time stays distinguishable from DateTime.MinValue.
        /// </summary>
        [DataMember]
        [TableColumn("DownTime")]
        /// <summary>
        /// 下发时间
        /// </summary>
        public DateTime? DownTime { get; set; }

        /// <summary>
        /// 转换为实体
        /// </summary>
        /// <param name="dr"></param>
        public static FaceDown_Info ToModel(DataRow dr)
        {
            // Created before the null check, so a null row still returns an instance with every
            // property at its default instead of returning null.
            FaceDown_Info t = new FaceDown_Info ();
            if (dr != null)
            { 
                // Each block tests Columns.Contains first, because indexing a DataRow by a column
                // name its table lacks throws. A database NULL arrives as DBNull.Value, which
                // passes the null comparison and converts to an empty string.
                if (dr.Table.Columns.Contains("ID") && dr["ID"]!=null)
                { 
                    t.ID=dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"]!=null)
                { 
                    t.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"]!=null)
                { 
                    t.MemberID = dr["MemberID"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalID") && dr["TerminalID"]!=null)
                { 
                    t.TerminalID = dr["TerminalID"].ToString();
                }
                // Numeric and date blocks add an IsNullOrEmpty test on the text form, so DBNull
                // (empty text) leaves the property null instead of reaching int.Parse, which
                // throws on an empty string. Example: a DownType of 2 reads as "2" and sets
                // t.DownType to 2.
                if (dr.Table.Columns.Contains("DownType") && dr["DownType"]!=null && !string.IsNullOrEmpty(dr["DownType"].ToString()))
                {
                    t.DownType = int.Parse(dr["DownType"].ToString());

                }
                if (dr.Table.Columns.Contains("DownState") && dr["DownState"]!=null && !string.IsNullOrEmpty(dr["DownState"].ToString()))
                {
                    t.DownState = int.Parse(dr["DownState"].ToString());

                }
                if (dr.Table.Columns.Contains("DownTime") && dr["DownTime"]!=null && !string.IsNullOrEmpty(dr["DownTime"].ToString()))
                {
                    // The DateTime in the row is turned into text by ToString and read back with
                    // DateTime.Parse, both under the current culture. The default format has no
                    // fractional seconds, so 10:15:30.250 comes back as 10:15:30.
                    t.DownTime =DateTime.Parse(dr["DownTime"].ToString());

                }
                // IsEnabled belongs to AbsModel and is parsed as decimal, so "1" and "1.0" both
                // give 1.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"]!=null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    t.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());

                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"]!=null)
                { 
                    t.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"]!=null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    t.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());

                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"]!=null)
                { 
                    t.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"]!=null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    t.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());

                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"]!=null)
                { 
                    t.Remarks = dr["Remarks"].ToString();
                }
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"]!=null)
                { 
                    t.OperatorName = dr["OperatorName"].ToString();
                }
                // The rest of the blocks read the Member_Info and Terminal_Info columns brought in
                // by the joins. When a row comes from FaceDown_Info alone, these columns are
                // absent and the properties stay null.
                if (dr.Table.Columns.Contains("MemberNo") && dr["MemberNo"]!=null)
                { 
                    t.MemberNo = dr["MemberNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberName") && dr["MemberName"]!=null)
                { 
                    t.MemberName = dr["MemberName"].ToString();
                }
                if (dr.Table.Columns.Contains("PinCode") && dr["PinCode"]!=null)
                { 
                    t.PinCode = dr["PinCode"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberPic") && dr["MemberPic"]!=null)
                { 
                    t.MemberPic = dr["MemberPic"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberState") && dr["MemberState"]!=null && !string.IsNullOrEmpty(dr["MemberState"].ToString()))
                {
                    t.MemberState = int.Parse(dr["MemberState"].ToString());

                }
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"]!=null)
                { 
                    t.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberCardSN") && dr["MemberCardSN"]!=null)
                { 
                    t.MemberCardSN = dr["MemberCardSN"].ToString();
                }
                if (dr.Table.Columns.Contains("AccountTime") && dr["AccountTime"]!=null && !string.IsNullOrEmpty(dr["AccountTime"].ToString()))
                {
                    t.AccountTime = DateTime.Parse(dr["AccountTime"].ToString());

                }
                if (dr.Table.Columns.Contains("Period") && dr["Period"]!=null && !string.IsNullOrEmpty(dr["Period"].ToString()))
                {
                    t.Period = DateTime.Parse(dr["Period"].ToString());

                }
                if (dr.Table.Columns.Contains("FaceFeatureCode") && dr["FaceFeatureCode"]!=null)
                { 
                    t.FaceFeatureCode = dr["FaceFeatureCode"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"]!=null)
                { 
                    t.TerminalCode = dr["TerminalCode"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"]!=null)
                { 
                    t.TerminalNo = dr["TerminalNo"].ToString();
                }
                if (dr.Table.Columns.Contains("TerminalName") && dr["TerminalName"]!=null)
                { 
                    t.TerminalName = dr["TerminalName"].ToString();
                }
                if (dr.Table.Columns.Contains("IsOnline") && dr["IsOnline"]!=null && !string.IsNullOrEmpty(dr["IsOnline"].ToString()))
                {
                    t.IsOnline = int.Parse(dr["IsOnline"].ToString());

                }
            }
            // Returned even when dr was null, so callers get a default instance rather than null.
            return t;
        }

        /// <summary>
        /// 产生一组新的实体
        /// </summary>
        /// <param name="dt"></param>
        public static IList<FaceDown_Info> ToList(DataTable dt)
        {
            // A null or row-less table gives null rather than an empty list, so callers must test
            // for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            IList<FaceDown_Info> list = new List<FaceDown_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // Rows are converted in table order. A parse failure in any row throws out of
                // ToList, and no partial list is returned.
                list.Add(ToModel(dr));
            }
            return list;
        }
    }
}
