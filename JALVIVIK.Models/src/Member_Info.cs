/*
 * Holds one member record with its card balances and limits, is tagged with the table name
 * Member_Info, and is rebuilt from ADO.NET rows. Properties with TableColumnAttribute correspond
 * to table columns. The ForeignKeyAttribute entries name lookup tables and the columns to bring
 * back from them. Plain DataMember properties such as OrgName, PostName or CardsName receive those
 * joined values. ToModel turns one DataRow into an instance by copying whatever columns the row
 * carries, and ToList applies ToModel to each row of a DataTable. Gender is worked out from Sex on
 * every read and stores nothing.
 */
using JALVIVIK.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, so Gender is left out. ID,
    /// IsEnabled, CreateBy, CreateDate, ModifyBy, ModifyDate and Remarks, which ToModel fills, are
    /// not declared here and come from AbsModel.
    /// </summary>
    [Serializable][DataContract]
    [TableNameAttribute("Member_Info")]
    public class Member_Info : AbsModel
    {
        [DataMember]
        [TableColumnAttribute("MerchantID")]
        public string MerchantID { get; set; }
        [DataMember]
        [TableColumnAttribute("MemberNo")]
        public string MemberNo { get; set; }
        [DataMember]
        [TableColumnAttribute("MemberName")]
        public string MemberName { get; set; }
        [DataMember]
        [TableColumnAttribute("EnglishNames")]
        public string EnglishNames { get; set; }
        /// <summary>
        /// Nullable, so a row with no Sex value leaves it null, and Gender then falls through to
        /// its empty label.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("Sex")]
        public int? Sex { get; set; }
        /// <summary>
        /// Computed from Sex on each read. Values 0, 1 and 2 map to three fixed labels, and any
        /// other value, null included, maps to an empty string. For example, Sex = 1 yields the
        /// second label and Sex = 5 yields "". It carries neither DataMember nor
        /// TableColumnAttribute, so it is neither serialized by the data contract nor tied to a
        /// column.
        /// </summary>
        public string Gender
        {
            get {
                return Sex == 0 ? "男" : (Sex == 1 ? "女" :(Sex == 2 ? "保密" : ""));
            }
        }
        /// <summary>
        /// The attribute names Org_Info, its ID key, a left join under alias mo, and the OrgName
        /// and FullPath columns to fetch. Those values land in the OrgName and FullPath properties
        /// further down. With a left join, a member whose OrgID has no match still comes back, with
        /// those names NULL.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("OrgID")]
        [ForeignKeyAttribute("Org_Info", "OrgName,FullPath", "ID", "left join", "mo")]
        public string OrgID { get; set; }
        [DataMember]
        [TableColumnAttribute("PostID")]
        [ForeignKeyAttribute("Post_Info", "PostName", "ID", "left join", "mp")]
        public string PostID { get; set; }
        [DataMember]
        [TableColumnAttribute("Nation")]
        public string Nation { get; set; }
        [DataMember]
        [TableColumnAttribute("Nativeplace")]
        public string Nativeplace { get; set; }
        [DataMember]
        [TableColumnAttribute("IDType")]
        [ForeignKeyAttribute("DataDictionary_Info", "DictionaryContent as IDTypeName", "ID", "left join", "md1")]
        public string IDType { get; set; }
        [DataMember]
        [TableColumnAttribute("IDNO")]
        public string IDNO { get; set; }
        [DataMember]
        [TableColumnAttribute("Birthday")]
        public DateTime? Birthday { get; set; }
        [DataMember]
        [TableColumnAttribute("Address")]
        public string Address { get; set; }
        [DataMember]
        [TableColumnAttribute("Phone")]
        public string Phone { get; set; }
        [DataMember]
        [TableColumnAttribute("PinCode")]
        public string PinCode { get; set; }
        [DataMember]
        [TableColumnAttribute("MemberPic")]
        public string MemberPic { get; set; }
        /// <summary>
        /// Unlike the other joins, this one matches on StatusNo rather than ID, so MemberState
        /// holds a status number. The joined StatusName and StatusColor fill the properties of the
        /// same names.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("MemberState")]
        [ForeignKeyAttribute("CardStatus_Info", "StatusName,StatusColor", "StatusNo", "left join", "mcs")]
        public int? MemberState { get; set; }
        [DataMember]
        [TableColumnAttribute("MemberCardNo")]
        public string MemberCardNo { get; set; }
        [DataMember]
        [TableColumnAttribute("MemberCardSN")]
        public string MemberCardSN { get; set; }
        [DataMember]
        [TableColumnAttribute("Balance")]
        public decimal? Balance { get; set; }
        [DataMember]
        [TableColumnAttribute("Subsidies")]
        public decimal? Subsidies { get; set; }
        [DataMember]
        [TableColumnAttribute("Times")]
        public int? Times { get; set; }
        [DataMember]
        [TableColumnAttribute("GiftBalance")]
        public decimal? GiftBalance { get; set; }
        [DataMember]
        [TableColumnAttribute("ReservedAmount")]
        public decimal? ReservedAmount { get; set; }
        [DataMember]
        [TableColumnAttribute("Integral")]
        public int? Integral { get; set; }
        [DataMember]
        [TableColumnAttribute("Deposit")]
        public decimal? Deposit { get; set; }
        [DataMember]
        [TableColumnAttribute("LimitMoney")]
        public decimal? LimitMoney { get; set; }
        [DataMember]
        [TableColumnAttribute("LimitTime")]
        public int? LimitTime { get; set; }
        /// <summary>
        /// The card type's own LimitMoney and LimitTime are aliased to LimitMoneyC and LimitTimeC.
        /// This keeps them from clashing with the member's LimitMoney and LimitTime columns, so
        /// both pairs can sit side by side in one row.
        /// </summary>
        [DataMember]
        [TableColumnAttribute("CardType")]
        [ForeignKeyAttribute("CardType_Info", "CardsName,IsRealName,IsRefund,IsReturnDeposit,ExCardFee,LimitMoney as LimitMoneyC,LimitTime as LimitTimeC", "ID", "left join", "mct")]
        public string CardType { get; set; }
        /// <summary>
        /// Has no column of its own. It is filled only from the aliased card-type value, and the
        /// same holds for LimitTimeC below.
        /// </summary>
        [DataMember]
        public decimal? LimitMoneyC { get; set; }
        [DataMember]
        public int? LimitTimeC { get; set; }
        [DataMember]
        [TableColumnAttribute("AccountTime")]
        public DateTime? AccountTime { get; set; }
        [DataMember]
        [TableColumnAttribute("Period")]
        public DateTime? Period { get; set; }
        [DataMember]
        [TableColumnAttribute("SerialNo")]
        public int? SerialNo { get; set; }
        [DataMember]
        [TableColumnAttribute("OpenIDFri")]
        public string OpenIDFri { get; set; }
        [DataMember]
        [TableColumnAttribute("OpenIDSec")]
        public string OpenIDSec { get; set; }
        [DataMember]
        [TableColumnAttribute("ReservedFieldsFri")]
        public string ReservedFieldsFri { get; set; }
        [DataMember]
        [TableColumnAttribute("ReservedFieldsSec")]
        public string ReservedFieldsSec { get; set; }
        [DataMember]
        [TableColumnAttribute("ReservedFieldsThri")]
        public string ReservedFieldsThri { get; set; }
        [DataMember]
        [TableColumnAttribute("BusinessID")]
        [ForeignKeyAttribute("Business_Info", "BusinessName", "ID", "left join", "mb")]
        public string BusinessID { get; set; }
        /// <summary>
        /// From here to BusinessName, the properties have no TableColumnAttribute. They carry
        /// values listed in the foreign-key attributes above, matched by column name in ToModel.
        /// </summary>
        [DataMember]
        public string OrgName { get; set; }
        [DataMember]
        public string FullPath { get; set; }
        [DataMember]
        public string PostName { get; set; }
        [DataMember]
        public string IDTypeName { get; set; }
        [DataMember]
        public string StatusName { get; set; }
        [DataMember]
        public string StatusColor { get; set; }
        [DataMember]
        public string CardsName { get; set; }
        [DataMember]
        public int? IsRealName { get; set; }
        [DataMember]
        public int? IsRefund { get; set; }
        [DataMember]
        public int? IsReturnDeposit { get; set; }
        [DataMember]
        public decimal? ExCardFee { get; set; }
        [DataMember]
        public string BusinessName { get; set; }
        [DataMember]
        public string CanteenName { get; set; }
        /// <summary>
        /// No attribute here or in any foreign-key list names this column or MemberNameSub. ToModel
        /// copies them only when a query supplies columns with these names.
        /// </summary>
        [DataMember]
        public string AreaAdminID { get; set; }
        [DataMember]
        public string MemberNameSub { get; set; }
        [DataMember]
        [TableColumnAttribute("FaceFeatureCode")]
        public string FaceFeatureCode { get; set; }
        /// <summary>
        /// OperationType and the IncDec amounts below are non-nullable and have no column. ToModel
        /// never sets them, so an instance built from a row holds 0 in each until a caller assigns
        /// them.
        /// </summary>
        [DataMember]
        public int OperationType { get; set; }
        [DataMember]
        public decimal IncDecAmount { get; set; }
        [DataMember]
        public decimal IncDecSubsidies { get; set; }
        [DataMember]
        public decimal IncDecGiftAmount { get; set; }
        [DataMember]
        public int IncDecTimes { get; set; }
        [DataMember]
        public int IncDecIntegral { get; set; }

        /// <summary>
        /// A null row yields an instance with every property at its default rather than null. Each
        /// column is copied only when the row's table has it, so rows from narrow queries or other
        /// joins convert without error and leave the remaining properties unset. The != null checks
        /// do not catch DBNull.Value: a database NULL in a string column becomes "" through
        /// DBNull's ToString. Numeric and date columns add an IsNullOrEmpty test, so NULL leaves
        /// them null.
        /// </summary>
        public static Member_Info ToModel(DataRow dr)
        {
            var info = new Member_Info();
            if (dr != null)
            {
                // ID, and the audit columns near the end, follow the same column-present check as
                // the member's own columns.
                if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
                {
                    info.ID = dr["ID"].ToString();
                }
                if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
                {
                    info.MerchantID = dr["MerchantID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberNo") && dr["MemberNo"] != null)
                {
                    info.MemberNo = dr["MemberNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberName") && dr["MemberName"] != null)
                {
                    info.MemberName = dr["MemberName"].ToString();
                }
                if (dr.Table.Columns.Contains("EnglishNames") && dr["EnglishNames"] != null)
                {
                    info.EnglishNames = dr["EnglishNames"].ToString();
                }
                // Parsed from its text form. For example, a stored 1 becomes 1, and a NULL (empty
                // text) is skipped. Text that is not an integer throws FormatException, which
                // aborts the whole conversion rather than just this property.
                if (dr.Table.Columns.Contains("Sex") && dr["Sex"] != null && !string.IsNullOrEmpty(dr["Sex"].ToString()))
                {
                    info.Sex = int.Parse(dr["Sex"].ToString());
                }
                if (dr.Table.Columns.Contains("OrgID") && dr["OrgID"] != null)
                {
                    info.OrgID = dr["OrgID"].ToString();
                }
                if (dr.Table.Columns.Contains("PostID") && dr["PostID"] != null)
                {
                    info.PostID = dr["PostID"].ToString();
                }
                if (dr.Table.Columns.Contains("Nation") && dr["Nation"] != null)
                {
                    info.Nation = dr["Nation"].ToString();
                }
                if (dr.Table.Columns.Contains("Nativeplace") && dr["Nativeplace"] != null)
                {
                    info.Nativeplace = dr["Nativeplace"].ToString();
                }
                if (dr.Table.Columns.Contains("IDType") && dr["IDType"] != null)
                {
                    info.IDType = dr["IDType"].ToString();
                }
                if (dr.Table.Columns.Contains("IDNO") && dr["IDNO"] != null)
                {
                    info.IDNO = dr["IDNO"].ToString();
                }
                // When the column holds a DateTime, going through ToString and DateTime.Parse
                // under the current culture drops any fraction of a second, because the default
                // text form shows whole seconds only.
                if (dr.Table.Columns.Contains("Birthday") && dr["Birthday"] != null && !string.IsNullOrEmpty(dr["Birthday"].ToString()))
                {
                    info.Birthday = DateTime.Parse(dr["Birthday"].ToString());
                }
                if (dr.Table.Columns.Contains("Address") && dr["Address"] != null)
                {
                    info.Address = dr["Address"].ToString();
                }
                if (dr.Table.Columns.Contains("Phone") && dr["Phone"] != null)
                {
                    info.Phone = dr["Phone"].ToString();
                }
                if (dr.Table.Columns.Contains("PinCode") && dr["PinCode"] != null)
                {
                    info.PinCode = dr["PinCode"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberPic") && dr["MemberPic"] != null)
                {
                    info.MemberPic = dr["MemberPic"].ToString();
                }
                // Parsed as an integer because it is the status number matched against StatusNo in
                // the joined status table.
                if (dr.Table.Columns.Contains("MemberState") && dr["MemberState"] != null && !string.IsNullOrEmpty(dr["MemberState"].ToString()))
                {
                    info.MemberState = int.Parse(dr["MemberState"].ToString());
                }
                if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
                {
                    info.MemberCardNo = dr["MemberCardNo"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberCardSN") && dr["MemberCardSN"] != null)
                {
                    info.MemberCardSN = dr["MemberCardSN"].ToString();
                }
                // For example, a Balance of 12.50 becomes the text "12.50" and parses back to
                // 12.50. Both ToString and decimal.Parse follow the current culture, so the
                // decimal separator they use agrees.
                if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && !string.IsNullOrEmpty(dr["Balance"].ToString()))
                {
                    info.Balance = decimal.Parse(dr["Balance"].ToString());
                }
                if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
                {
                    info.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
                }
                if (dr.Table.Columns.Contains("Times") && dr["Times"] != null && !string.IsNullOrEmpty(dr["Times"].ToString()))
                {
                    info.Times = int.Parse(dr["Times"].ToString());
                }
                if (dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && !string.IsNullOrEmpty(dr["GiftBalance"].ToString()))
                {
                    info.GiftBalance = decimal.Parse(dr["GiftBalance"].ToString());
                }
                if (dr.Table.Columns.Contains("ReservedAmount") && dr["ReservedAmount"] != null && !string.IsNullOrEmpty(dr["ReservedAmount"].ToString()))
                {
                    info.ReservedAmount = decimal.Parse(dr["ReservedAmount"].ToString());
                }
                if (dr.Table.Columns.Contains("Integral") && dr["Integral"] != null && !string.IsNullOrEmpty(dr["Integral"].ToString()))
                {
                    info.Integral = int.Parse(dr["Integral"].ToString());
                }
                if (dr.Table.Columns.Contains("Deposit") && dr["Deposit"] != null && !string.IsNullOrEmpty(dr["Deposit"].ToString()))
                {
                    info.Deposit = decimal.Parse(dr["Deposit"].ToString());
                }
                if (dr.Table.Columns.Contains("LimitMoney") && dr["LimitMoney"] != null && !string.IsNullOrEmpty(dr["LimitMoney"].ToString()))
                {
                    info.LimitMoney = decimal.Parse(dr["LimitMoney"].ToString());
                }
                if (dr.Table.Columns.Contains("LimitTime") && dr["LimitTime"] != null && !string.IsNullOrEmpty(dr["LimitTime"].ToString()))
                {
                    info.LimitTime = int.Parse(dr["LimitTime"].ToString());
                }
                // Kept as text because it is the ID that the card-type join matches on.
                if (dr.Table.Columns.Contains("CardType") && dr["CardType"] != null)
                {
                    info.CardType = dr["CardType"].ToString();
                }
                if (dr.Table.Columns.Contains("AccountTime") && dr["AccountTime"] != null && !string.IsNullOrEmpty(dr["AccountTime"].ToString()))
                {
                    info.AccountTime = DateTime.Parse(dr["AccountTime"].ToString());
                }
                if (dr.Table.Columns.Contains("Period") && dr["Period"] != null && !string.IsNullOrEmpty(dr["Period"].ToString()))
                {
                    info.Period = DateTime.Parse(dr["Period"].ToString());
                }
                if (dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && !string.IsNullOrEmpty(dr["SerialNo"].ToString()))
                {
                    info.SerialNo = int.Parse(dr["SerialNo"].ToString());
                }
                if (dr.Table.Columns.Contains("OpenIDFri") && dr["OpenIDFri"] != null)
                {
                    info.OpenIDFri = dr["OpenIDFri"].ToString();
                }
                if (dr.Table.Columns.Contains("OpenIDSec") && dr["OpenIDSec"] != null)
                {
                    info.OpenIDSec = dr["OpenIDSec"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
                {
                    info.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
                {
                    info.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
                }
                if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
                {
                    info.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
                }
                if (dr.Table.Columns.Contains("BusinessID") && dr["BusinessID"] != null)
                {
                    info.BusinessID = dr["BusinessID"].ToString();
                }
                if (dr.Table.Columns.Contains("FaceFeatureCode") && dr["FaceFeatureCode"] != null)
                {
                    info.FaceFeatureCode = dr["FaceFeatureCode"].ToString();
                }
                // IsEnabled is parsed as a decimal, so a stored 1 or 0 arrives as 1m or 0m.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
                {
                    info.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    info.CreateBy = dr["CreateBy"].ToString();
                }
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
                {
                    info.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    info.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && !string.IsNullOrEmpty(dr["ModifyDate"].ToString()))
                {
                    info.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    info.Remarks = dr["Remarks"].ToString();
                }
                // The joined names from the lookup tables are copied as well, alongside FullPath,
                // AreaAdminID and MemberNameSub, whenever the row has them.
                if (dr.Table.Columns.Contains("OrgName") && dr["OrgName"] != null)
                {
                    info.OrgName = dr["OrgName"].ToString();
                }
                if (dr.Table.Columns.Contains("PostName") && dr["PostName"] != null)
                {
                    info.PostName = dr["PostName"].ToString();
                }
                if (dr.Table.Columns.Contains("IDTypeName") && dr["IDTypeName"] != null)
                {
                    info.IDTypeName = dr["IDTypeName"].ToString();
                }
                if (dr.Table.Columns.Contains("StatusName") && dr["StatusName"] != null)
                {
                    info.StatusName = dr["StatusName"].ToString();
                }
                if (dr.Table.Columns.Contains("StatusColor") && dr["StatusColor"] != null)
                {
                    info.StatusColor = dr["StatusColor"].ToString();
                }
                if (dr.Table.Columns.Contains("CardsName") && dr["CardsName"] != null)
                {
                    info.CardsName = dr["CardsName"].ToString();
                }
                // These card-type flags come from the left join, so a member with no matching card
                // type gets NULL here, and the IsNullOrEmpty test leaves them null.
                if (dr.Table.Columns.Contains("IsRealName") && dr["IsRealName"] != null && !string.IsNullOrEmpty(dr["IsRealName"].ToString()))
                {
                    info.IsRealName = int.Parse(dr["IsRealName"].ToString());
                }
                if (dr.Table.Columns.Contains("IsRefund") && dr["IsRefund"] != null && !string.IsNullOrEmpty(dr["IsRefund"].ToString()))
                {
                    info.IsRefund = int.Parse(dr["IsRefund"].ToString());
                }
                if (dr.Table.Columns.Contains("IsReturnDeposit") && dr["IsReturnDeposit"] != null && !string.IsNullOrEmpty(dr["IsReturnDeposit"].ToString()))
                {
                    info.IsReturnDeposit = int.Parse(dr["IsReturnDeposit"].ToString());
                }
                if (dr.Table.Columns.Contains("ExCardFee") && dr["ExCardFee"] != null && !string.IsNullOrEmpty(dr["ExCardFee"].ToString()))
                {
                    info.ExCardFee = decimal.Parse(dr["ExCardFee"].ToString());
                }
                // These read the aliased card-type limits and stay separate from the member's own
                // LimitMoney and LimitTime read earlier. A row whose card type has limits fills
                // both pairs.
                if (dr.Table.Columns.Contains("LimitMoneyC") && dr["LimitMoneyC"] != null && !string.IsNullOrEmpty(dr["LimitMoneyC"].ToString()))
                {
                    info.LimitMoneyC = decimal.Parse(dr["LimitMoneyC"].ToString());
                }
                if (dr.Table.Columns.Contains("LimitTimeC") && dr["LimitTimeC"] != null && !string.IsNullOrEmpty(dr["LimitTimeC"].ToString()))
                {
                    info.LimitTimeC = int.Parse(dr["LimitTimeC"].ToString());
                }
                if (dr.Table.Columns.Contains("BusinessName") && dr["BusinessName"] != null)
                {
                    info.BusinessName = dr["BusinessName"].ToString();
                }
                if (dr.Table.Columns.Contains("FullPath") && dr["FullPath"] != null)
                {
                    info.FullPath = dr["FullPath"].ToString();
                }
                if (dr.Table.Columns.Contains("AreaAdminID") && dr["AreaAdminID"] != null)
                {
                    info.AreaAdminID = dr["AreaAdminID"].ToString();
                }
                if (dr.Table.Columns.Contains("MemberNameSub") && dr["MemberNameSub"] != null)
                {
                    info.MemberNameSub = dr["MemberNameSub"].ToString();
                }
            }
            // Returned even when the row was null or carried none of the expected columns, so
            // callers always get an instance.
            return info;
        }
        /// <summary>
        /// A null table, or one with no rows, returns null rather than an empty list, so callers
        /// must check for null before iterating. Otherwise each row goes through ToModel in table
        /// order. A parse failure in any row throws, and no partial list is returned.
        /// </summary>
        public static IList<Member_Info> ToList(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                IList<Member_Info> list = new List<Member_Info>();
                foreach (DataRow item in dt.Rows)
                {
                    list.Add(ToModel(item));
                }
                return list;
            }
        }
    }
}
