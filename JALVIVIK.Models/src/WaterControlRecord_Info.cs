/*
 * Describes one consumption record, with its amounts, balances, usage counters and record flags,
 * and builds such objects from ADO.NET query results. ToModel copies each column it recognises
 * from a DataRow into the matching property, parsing numbers and dates from the column's text.
 * ToList runs ToModel over every row of a DataTable, in row order. Columns absent from the row's
 * table are skipped, so one method serves queries that select only some columns. No state is kept
 * between calls, and each call builds a fresh object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Attribute;
using System.Runtime.Serialization;
using System.Data;

namespace JALVIVIK.Models
{
	/// <summary>
	/// DataContractSerializer writes only the DataMember properties. Each TableColumn name is the
	/// same column name that ToModel reads. ID, IsEnabled, CreateBy, CreateDate, ModifyBy,
	/// ModifyDate and Remarks are assigned in ToModel but are not declared here, so they come from
	/// AbsModel.
	/// </summary>
	[Serializable]
    [DataContract]
    [TableName("WaterControlRecord_Info")]
    public class WaterControlRecord_Info:AbsModel
    {

		/// <summary>
		///商户ID  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("MerchantID")]
		public string MerchantID{ get; set; }

		/// <summary>
		///会员ID  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("MemberID")]
		public string MemberID{ get; set; }

		/// <summary>
		///会员卡号  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("MemberCardNo")]
		public string MemberCardNo{ get; set; }

		/// <summary>
		///终端号  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("TerminalNo")]
		public string TerminalNo{ get; set; }

		/// <summary>
		///终端MAC地址 varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("TerminalCode")]
		public string TerminalCode{ get; set; }

		/// <summary>
		///扣费金额  decimal(18,2) 
		/// </summary>
        [DataMember]
        [TableColumn("Amount")]
		public decimal Amount{ get; set; }

		/// <summary>
		///补助扣费金额  decimal(18,2) 
		/// </summary>
        [DataMember]
        [TableColumn("SubsidiesAmount")]
		public decimal? SubsidiesAmount{ get; set; }

		/// <summary>
		///赠送扣费金额  decimal(18,2) 
		/// </summary>
        [DataMember]
        [TableColumn("GiftAmount")]
		public decimal? GiftAmount{ get; set; }

		/// <summary>
		///消费次数  bigint 
		/// </summary>
        [DataMember]
        [TableColumn("Times")]
		public int? Times{ get; set; }

		/// <summary>
		///余额  decimal(18,2) 
		/// </summary>
        [DataMember]
        [TableColumn("Balance")]
		public decimal? Balance{ get; set; }

		/// <summary>
		///补助金额  decimal(18,2) 
		/// </summary>
        [DataMember]
        [TableColumn("Subsidies")]
		public decimal? Subsidies{ get; set; }

		/// <summary>
		///赠送余额  decimal(18,2) 
		/// </summary>
        [DataMember]
        [TableColumn("GiftBalance")]
		public decimal? GiftBalance{ get; set; }

		/// <summary>
		///剩余次数  bigint 
		/// </summary>
        [DataMember]
        [TableColumn("SurplusTimes")]
		public int? SurplusTimes{ get; set; }

		/// <summary>
		///消费时间  datetime 
		/// </summary>
        [DataMember]
        [TableColumn("ConsumeTime")]
		public DateTime? ConsumeTime{ get; set; }

		/// <summary>
		///工作模式  int 
		/// </summary>
        [DataMember]
        [TableColumn("WorkingMode")]
		public int? WorkingMode{ get; set; }

		/// <summary>
		///用量  int 
		/// </summary>
        [DataMember]
        [TableColumn("Usage")]
		public long? Usage{ get; set; }

		/// <summary>
		///流水号  int 
		/// </summary>
        [DataMember]
        [TableColumn("SerialNo")]
		public int? SerialNo{ get; set; }

		/// <summary>
		///0蓝牙脱机消费，1蓝牙联机消费，2代充账户  int 
		/// </summary>
        [DataMember]
        [TableColumn("CollectionType")]
		public int? CollectionType{ get; set; }

		/// <summary>
		///是否灰记录 0.否，1.是  int 
		/// </summary>
        [DataMember]
        [TableColumn("IsGreyRecord")]
		public int? IsGreyRecord{ get; set; }

		/// <summary>
		///支付方式 微信，APP，实体卡  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("PayType")]
		public string PayType{ get; set; }

		/// <summary>
		///是否超支记录 0.否；1.是  int 
		/// </summary>
        [DataMember]
        [TableColumn("IsOverdrawRecord")]
		public int? IsOverdrawRecord{ get; set; }

		/// <summary>
		///超支流水号 int 
		/// </summary>
        [DataMember]
        [TableColumn("OverdrawSerialNo")]
		public int? OverdrawSerialNo{ get; set; }

		/// <summary>
		///记录类型 0消费，1.超支补记，2，超支销记，3，修正补，4，修正销  int 
		/// </summary>
        [DataMember]
        [TableColumn("RecordType")]
		public int? RecordType{ get; set; }

		/// <summary>
		///备用5  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsFri")]
		public string ReservedFieldsFri{ get; set; }

		/// <summary>
		///备用6  varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsSec")]
		public string ReservedFieldsSec{ get; set; }

		/// <summary>
		///备用7 varchar(50) 
		/// </summary>
        [DataMember]
        [TableColumn("ReservedFieldsThri")]
		public string ReservedFieldsThri{ get; set; }


		/// <summary>
		/// Returns a new object even when dr is null; every property then keeps its default, so
		/// Amount is 0 and the nullable properties are null. Each column is read only after
		/// Columns.Contains finds it, because the DataRow indexer throws ArgumentException for an
		/// unknown column name. Any column outside the listed ones is ignored.
		/// </summary>
		public static WaterControlRecord_Info ToModel(DataRow dr)
        {
			WaterControlRecord_Info model = new WaterControlRecord_Info();
            if (dr != null)
            {
		     	 // A database NULL reaches the indexer as DBNull.Value, not null, so this test
		     	 // passes for it. DBNull's ToString() is an empty string, so text properties such
		     	 // as ID receive "" for a NULL column.
		     	 if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
		     	 {
		     	 	model.ID = dr["ID"].ToString();
		     	 }
               	 if (dr.Table.Columns.Contains("MerchantID") && dr["MerchantID"] != null)
               	 {
               	 	model.MerchantID = dr["MerchantID"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
               	 {
               	 	model.MemberID = dr["MemberID"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("MemberCardNo") && dr["MemberCardNo"] != null)
               	 {
               	 	model.MemberCardNo = dr["MemberCardNo"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
               	 {
               	 	model.TerminalNo = dr["TerminalNo"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("TerminalCode") && dr["TerminalCode"] != null)
               	 {
               	 	model.TerminalCode = dr["TerminalCode"].ToString();
               	 }
               	 // Numeric and date columns add an IsNullOrEmpty test, so a NULL (empty text) is
               	 // skipped instead of parsed. Amount is a non-nullable decimal, so a skipped value
               	 // leaves it at 0, not null.
               	 if (dr.Table.Columns.Contains("Amount") && dr["Amount"] != null && !string.IsNullOrEmpty(dr["Amount"].ToString()))
               	 {
               	 	// The stored value is turned into text and parsed back in the current culture,
               	 	// so 12.50 becomes "12.50" and then 12.50m. Text that is not a number makes
               	 	// decimal.Parse throw FormatException, and the whole call fails.
               	 	model.Amount = decimal.Parse(dr["Amount"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("SubsidiesAmount") && dr["SubsidiesAmount"] != null && !string.IsNullOrEmpty(dr["SubsidiesAmount"].ToString()))
               	 {
               	 	model.SubsidiesAmount = decimal.Parse(dr["SubsidiesAmount"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("GiftAmount") && dr["GiftAmount"] != null && !string.IsNullOrEmpty(dr["GiftAmount"].ToString()))
               	 {
               	 	model.GiftAmount = decimal.Parse(dr["GiftAmount"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("Times") && dr["Times"] != null && !string.IsNullOrEmpty(dr["Times"].ToString()))
               	 {
               	 	// Times is an int. If the column holds a value above int.MaxValue
               	 	// (2147483647), such as 3000000000, int.Parse throws OverflowException.
               	 	model.Times = int.Parse(dr["Times"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("Balance") && dr["Balance"] != null && !string.IsNullOrEmpty(dr["Balance"].ToString()))
               	 {
               	 	model.Balance = decimal.Parse(dr["Balance"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("Subsidies") && dr["Subsidies"] != null && !string.IsNullOrEmpty(dr["Subsidies"].ToString()))
               	 {
               	 	model.Subsidies = decimal.Parse(dr["Subsidies"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("GiftBalance") && dr["GiftBalance"] != null && !string.IsNullOrEmpty(dr["GiftBalance"].ToString()))
               	 {
               	 	model.GiftBalance = decimal.Parse(dr["GiftBalance"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("SurplusTimes") && dr["SurplusTimes"] != null && !string.IsNullOrEmpty(dr["SurplusTimes"].ToString()))
               	 {
               	 	model.SurplusTimes = int.Parse(dr["SurplusTimes"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("ConsumeTime") && dr["ConsumeTime"] != null && !string.IsNullOrEmpty(dr["ConsumeTime"].ToString()))
               	 {
               	 	// The DateTime is written with the default format and parsed back with the
               	 	// same culture. That format carries only whole seconds, so any milliseconds of
               	 	// ConsumeTime are lost.
               	 	model.ConsumeTime = DateTime.Parse(dr["ConsumeTime"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("WorkingMode") && dr["WorkingMode"] != null && !string.IsNullOrEmpty(dr["WorkingMode"].ToString()))
               	 {
               	 	model.WorkingMode = int.Parse(dr["WorkingMode"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("Usage") && dr["Usage"] != null && !string.IsNullOrEmpty(dr["Usage"].ToString()))
               	 {
               	 	// Usage is parsed with long.Parse, so it accepts values past the int range
               	 	// that the int properties reject.
               	 	model.Usage = long.Parse(dr["Usage"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("SerialNo") && dr["SerialNo"] != null && !string.IsNullOrEmpty(dr["SerialNo"].ToString()))
               	 {
               	 	model.SerialNo = int.Parse(dr["SerialNo"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("CollectionType") && dr["CollectionType"] != null && !string.IsNullOrEmpty(dr["CollectionType"].ToString()))
               	 {
               	 	model.CollectionType = int.Parse(dr["CollectionType"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("IsGreyRecord") && dr["IsGreyRecord"] != null && !string.IsNullOrEmpty(dr["IsGreyRecord"].ToString()))
               	 {
               	 	model.IsGreyRecord = int.Parse(dr["IsGreyRecord"].ToString());
               	 }
               	 // PayType and the three reserved text columns have no empty test. A NULL in these
               	 // columns therefore becomes an empty string rather than null.
               	 if (dr.Table.Columns.Contains("PayType") && dr["PayType"] != null)
               	 {
               	 	model.PayType = dr["PayType"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("IsOverdrawRecord") && dr["IsOverdrawRecord"] != null && !string.IsNullOrEmpty(dr["IsOverdrawRecord"].ToString()))
               	 {
               	 	model.IsOverdrawRecord = int.Parse(dr["IsOverdrawRecord"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("OverdrawSerialNo") && dr["OverdrawSerialNo"] != null && !string.IsNullOrEmpty(dr["OverdrawSerialNo"].ToString()))
               	 {
               	 	model.OverdrawSerialNo = int.Parse(dr["OverdrawSerialNo"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("RecordType") && dr["RecordType"] != null && !string.IsNullOrEmpty(dr["RecordType"].ToString()))
               	 {
               	 	model.RecordType = int.Parse(dr["RecordType"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("ReservedFieldsFri") && dr["ReservedFieldsFri"] != null)
               	 {
               	 	model.ReservedFieldsFri = dr["ReservedFieldsFri"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("ReservedFieldsSec") && dr["ReservedFieldsSec"] != null)
               	 {
               	 	model.ReservedFieldsSec = dr["ReservedFieldsSec"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("ReservedFieldsThri") && dr["ReservedFieldsThri"] != null)
               	 {
               	 	model.ReservedFieldsThri = dr["ReservedFieldsThri"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
               	 {
               	 	// IsEnabled is given a decimal parsed from the column's text, so a stored 1
               	 	// becomes 1m.
               	 	model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
               	 }
               	 if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
               	 {
               	 	model.CreateBy = dr["CreateBy"].ToString();
               	 }
               	 if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && !string.IsNullOrEmpty(dr["CreateDate"].ToString()))
               	 {
               	 	// CreateDate and ModifyDate follow the same text round trip as ConsumeTime and
               	 	// likewise keep only whole seconds.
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
            // Because the object is returned even for a null dr, callers get an all-default object
            // in that case, never null.
            return model;
        }

		 /// <summary>
		 /// Builds one object per row of dt through ToModel, keeping the table's row order.
		 /// </summary>
		 public static IList<WaterControlRecord_Info> ToList(DataTable dt)
        {
            // A null table and a table with no rows both give null, not an empty list, so callers
            // must test for null before iterating.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            IList<WaterControlRecord_Info> modelList = new List<WaterControlRecord_Info>();
            foreach (DataRow dr in dt.Rows)
            {
                // A parse exception from ToModel on any row stops the loop and propagates, so no
                // partial list is returned.
                modelList.Add(ToModel(dr));
            }
            return modelList;
        }

    }
}
