/*
 * Holds one member's consumption limits and builds instances from ADO.NET rows. The limits are an
 * all-day amount and count, plus an amount, a count and a discount for each of four time slots.
 * ToModel copies each column that exists in a row into the property of the same name. It parses
 * number and date columns from their string form and leaves every other property at its default.
 * ToList runs ToModel over every row of a table and collects the results. Slots 1 to 4 correspond
 * to the Fri, Sec, Third and Fourth name suffixes.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Attribute;


namespace JALVIVIK.Models
{
	/// <summary>
	/// Serializable allows binary serialization, and DataContract with the DataMember on each
	/// property declared here puts those properties in the data contract. TableName and TableColumn
	/// attach the table name and column names exactly as written.
	/// </summary>
	[Serializable]
	[DataContract]
	[TableName("MemberTimeTrading_Info")]
   public class MemberTimeTrading_Info:AbsModel
    {
	#region Model
	
	/// <summary>
	/// 会员ID
	/// </summary>
    [DataMember]
	[TableColumn("MemberID")]
	public string  MemberID {get; set;}
	/// <summary>
	/// 终端编号
	/// </summary>
    [DataMember]
	[TableColumn("TerminalNo")]
	public string  TerminalNo {get; set;}
	/// <summary>
	/// 交易时间
	/// </summary>
    [DataMember]
	[TableColumn("ConsumeTime")]
	public DateTime?  ConsumeTime {get; set;}
	/// <summary>
	/// 不限时段限额
	/// </summary>
    [DataMember]
	[TableColumn("LimitMoney")]
	public decimal?  LimitMoney {get; set;}
	/// <summary>
	/// 不限时段全天限次
	/// </summary>
    [DataMember]
	[TableColumn("LimitTime")]
	public int?  LimitTime {get; set;}
	/// <summary>
	/// 时间段1的限额金额
	/// </summary>
    [DataMember]
	[TableColumn("TimeFriLimitMoney")]
	public decimal?  TimeFriLimitMoney {get; set;}
	/// <summary>
	/// 时间段1的限次次数
	/// </summary>
    [DataMember]
	[TableColumn("TimeFriLimitTime")]
	public int?  TimeFriLimitTime {get; set;}
	/// <summary>
	/// 时间段2的限额金额
	/// </summary>
    [DataMember]
	[TableColumn("TimeSecLimitMoney")]
	public decimal?  TimeSecLimitMoney {get; set;}
	/// <summary>
	/// 时间段2的限次次数
	/// </summary>
    [DataMember]
	[TableColumn("TimeSecLimitTime")]
	public int?  TimeSecLimitTime {get; set;}
	/// <summary>
	/// 时间段3的限额金额
	/// </summary>
    [DataMember]
	[TableColumn("TimeThirdLimitMoney")]
	public decimal?  TimeThirdLimitMoney {get; set;}
	/// <summary>
	/// 时间段3的限次次数
	/// </summary>
    [DataMember]
	[TableColumn("TimeThirdLimitTime")]
	public int?  TimeThirdLimitTime {get; set;}
	/// <summary>
	/// 时间段4的限额金额
	/// </summary>
    [DataMember]
	[TableColumn("TimeFourthLimitMoney")]
	public decimal?  TimeFourthLimitMoney {get; set;}
	/// <summary>
	/// 时间段4的限次次数
	/// </summary>
    [DataMember]
	[TableColumn("TimeFourthLimitTime")]
	public int?  TimeFourthLimitTime {get; set;}
	/// <summary>
	/// 时间段1的交易折扣
	/// </summary>
    [DataMember]
	[TableColumn("DiscountLimitedFri")]
	public int?  DiscountLimitedFri {get; set;}
	/// <summary>
	/// 时间段2的交易折扣
	/// </summary>
    [DataMember]
	[TableColumn("DiscountLimitedSec")]
	public int?  DiscountLimitedSec {get; set;}
	/// <summary>
	/// 时间段3的交易折扣
	/// </summary>
    [DataMember]
	[TableColumn("DiscountLimitedThird")]
	public int?  DiscountLimitedThird {get; set;}
	/// <summary>
	/// 时间段4的交易折扣
	/// </summary>
    [DataMember]
	[TableColumn("DiscountLimitedFourth")]
	public int?  DiscountLimitedFourth {get; set;}
    #endregion Model
    /// <summary>
    /// Builds a model from one row and accepts rows from queries that select only some columns.
    /// Each property is set only when the row's table has a column with that exact name, so a
    /// missing column leaves the property null. Base-class members ID, IsEnabled, CreateBy,
    /// CreateDate, ModifyBy, ModifyDate and Remarks are filled the same way as the properties
    /// declared here.
    /// </summary>
    public static MemberTimeTrading_Info ToModel(DataRow dr)
    {
        // The model is created before the row is checked, so a null row yields a model with every
        // property unset rather than a null result.
        MemberTimeTrading_Info model = new MemberTimeTrading_Info();
        if (dr != null)
        {

            // The DataRow indexer returns DBNull.Value for a database NULL, and DBNull converts to
            // an empty string, so a NULL ID arrives here as "" rather than null.
            if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
            {
                model.ID = dr["ID"].ToString();
            }
            if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
            {
                model.MemberID = dr["MemberID"].ToString();
            }
            if (dr.Table.Columns.Contains("TerminalNo") && dr["TerminalNo"] != null)
            {
                model.TerminalNo = dr["TerminalNo"].ToString();
            }
            // Typed columns add an empty-string test, so a NULL (which converts to "") leaves the
            // property null instead of reaching Parse. Any other text that is not a valid date in
            // the current culture throws FormatException and aborts the whole row.
            if (dr.Table.Columns.Contains("ConsumeTime") && dr["ConsumeTime"] != null && !string.IsNullOrEmpty(dr["ConsumeTime"].ToString()))
            {
                model.ConsumeTime = DateTime.Parse(dr["ConsumeTime"].ToString());
            }
            // The value goes to a string and back, and both steps use the current culture. For
            // example, a column holding 200.00 renders as "200.00" and parses to 200.00m, while a
            // value beyond decimal range throws OverflowException.
            if (dr.Table.Columns.Contains("LimitMoney") && dr["LimitMoney"] != null && !string.IsNullOrEmpty(dr["LimitMoney"].ToString()))
            {
                model.LimitMoney = decimal.Parse(dr["LimitMoney"].ToString());
            }
            if (dr.Table.Columns.Contains("LimitTime") && dr["LimitTime"] != null && !string.IsNullOrEmpty(dr["LimitTime"].ToString()))
            {
                // int.Parse accepts only whole-number text. An integer column holding 3 gives "3"
                // and then 3, but a column that renders as "3.00" throws FormatException.
                model.LimitTime = int.Parse(dr["LimitTime"].ToString());
            }
            // The four slots repeat one pattern: an amount parsed as decimal, then a count parsed
            // as int. Each slot is independent, so a row may fill some slots and leave others
            // null.
            if (dr.Table.Columns.Contains("TimeFriLimitMoney") && dr["TimeFriLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeFriLimitMoney"].ToString()))
            {
                model.TimeFriLimitMoney = decimal.Parse(dr["TimeFriLimitMoney"].ToString());
            }
            if (dr.Table.Columns.Contains("TimeFriLimitTime") && dr["TimeFriLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeFriLimitTime"].ToString()))
            {
                model.TimeFriLimitTime = int.Parse(dr["TimeFriLimitTime"].ToString());
            }
            if (dr.Table.Columns.Contains("TimeSecLimitMoney") && dr["TimeSecLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeSecLimitMoney"].ToString()))
            {
                model.TimeSecLimitMoney = decimal.Parse(dr["TimeSecLimitMoney"].ToString());
            }
            if (dr.Table.Columns.Contains("TimeSecLimitTime") && dr["TimeSecLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeSecLimitTime"].ToString()))
            {
                model.TimeSecLimitTime = int.Parse(dr["TimeSecLimitTime"].ToString());
            }
            if (dr.Table.Columns.Contains("TimeThirdLimitMoney") && dr["TimeThirdLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeThirdLimitMoney"].ToString()))
            {
                model.TimeThirdLimitMoney = decimal.Parse(dr["TimeThirdLimitMoney"].ToString());
            }
            if (dr.Table.Columns.Contains("TimeThirdLimitTime") && dr["TimeThirdLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeThirdLimitTime"].ToString()))
            {
                model.TimeThirdLimitTime = int.Parse(dr["TimeThirdLimitTime"].ToString());
            }
            if (dr.Table.Columns.Contains("TimeFourthLimitMoney") && dr["TimeFourthLimitMoney"] != null && !string.IsNullOrEmpty(dr["TimeFourthLimitMoney"].ToString()))
            {
                model.TimeFourthLimitMoney = decimal.Parse(dr["TimeFourthLimitMoney"].ToString());
            }
            if (dr.Table.Columns.Contains("TimeFourthLimitTime") && dr["TimeFourthLimitTime"] != null && !string.IsNullOrEmpty(dr["TimeFourthLimitTime"].ToString()))
            {
                model.TimeFourthLimitTime = int.Parse(dr["TimeFourthLimitTime"].ToString());
            }
            // Discounts are parsed as int and stored without any scaling, so the column must hold
            // whole numbers.
            if (dr.Table.Columns.Contains("DiscountLimitedFri") && dr["DiscountLimitedFri"] != null && !string.IsNullOrEmpty(dr["DiscountLimitedFri"].ToString()))
            {
                model.DiscountLimitedFri = int.Parse(dr["DiscountLimitedFri"].ToString());
            }
            if (dr.Table.Columns.Contains("DiscountLimitedSec") && dr["DiscountLimitedSec"] != null && !string.IsNullOrEmpty(dr["DiscountLimitedSec"].ToString()))
            {
                model.DiscountLimitedSec = int.Parse(dr["DiscountLimitedSec"].ToString());
            }
            if (dr.Table.Columns.Contains("DiscountLimitedThird") && dr["DiscountLimitedThird"] != null && !string.IsNullOrEmpty(dr["DiscountLimitedThird"].ToString()))
            {
                model.DiscountLimitedThird = int.Parse(dr["DiscountLimitedThird"].ToString());
            }
            if (dr.Table.Columns.Contains("DiscountLimitedFourth") && dr["DiscountLimitedFourth"] != null && !string.IsNullOrEmpty(dr["DiscountLimitedFourth"].ToString()))
            {
                model.DiscountLimitedFourth = int.Parse(dr["DiscountLimitedFourth"].ToString());
            }
            // IsEnabled comes from the base class and is parsed as decimal, so a flag stored as 1
            // or 0 becomes 1m or 0m.
            if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && !string.IsNullOrEmpty(dr["IsEnabled"].ToString()))
            {
                model.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
            }
            // String audit columns get no empty-string test, so a NULL creator becomes "", while
            // the date columns beside them stay null.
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
    /// Returns null, not an empty list, when the table is null or has no rows, so callers must
    /// check for null before iterating. Otherwise the list holds one model per row in table order;
    /// a three-row table gives three models. A row that fails to parse throws out of the loop, and
    /// no list is returned.
    /// </summary>
    public static IList<MemberTimeTrading_Info> ToList(DataTable dt)
    {
        if (dt == null || dt.Rows.Count == 0)
        {
            return null;
        }
        IList<MemberTimeTrading_Info> modelList = new List<MemberTimeTrading_Info>();
        foreach (DataRow dr in dt.Rows)
        {
            modelList.Add(ToModel(dr));
        }
        return modelList;
    }
    }
}
