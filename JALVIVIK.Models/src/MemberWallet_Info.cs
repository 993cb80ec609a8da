/*
 * Describes one wallet account of a member, with its type, number, name and three reserved text
 * fields, and maps ADO.NET rows to instances. Every property declared here is a string, so ToModel
 * copies those columns with ToString. It parses only the inherited IsEnabled, CreateDate and
 * ModifyDate. ToList applies ToModel to each row of a table.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using JALVIVIK.Attribute;


namespace JALVIVIK.Models
{
	/// <summary>
	/// AccType is kept as text. Its comment lists 1, 2 and 3 as the account kinds, but nothing in
	/// this class checks the value against that set.
	/// </summary>
	[Serializable]
	[DataContract]
	[TableName("MemberWallet_Info")]
   public class MemberWallet_Info:AbsModel
    {
	#region Model
	
	/// <summary>
	/// 会员ID
	/// </summary>
    [DataMember]
	[TableColumn("MemberID")]
	public string  MemberID {get; set;}
	/// <summary>
	/// 账户类型（1,余额账户 2 金额账户 3 虚拟账户）
	/// </summary>
    [DataMember]
	[TableColumn("AccType")]
	public string  AccType {get; set;}
	/// <summary>
	/// 账号
	/// </summary>
    [DataMember]
	[TableColumn("AccNo")]
	public string  AccNo {get; set;}
	/// <summary>
	/// 账户名称
	/// </summary>
    [DataMember]
	[TableColumn("AccName")]
	public string  AccName {get; set;}
	/// <summary>
	/// 预留字段1
	/// </summary>
    [DataMember]
	[TableColumn("ReservedFieldsFri")]
	public string  ReservedFieldsFri {get; set;}
	/// <summary>
	/// 预留字段2
	/// </summary>
    [DataMember]
	[TableColumn("ReservedFieldsSec")]
	public string  ReservedFieldsSec {get; set;}
	/// <summary>
	/// 预留字段3
	/// </summary>
    [DataMember]
	[TableColumn("ReservedFieldsThri")]
	public string  ReservedFieldsThri {get; set;}
    #endregion Model
    /// <summary>
    /// Each column is read only when it exists in the row's table. The properties declared here are
    /// strings with no empty-string test, so a database NULL arrives as "" rather than null, and a
    /// NULL account number looks the same as an empty one.
    /// </summary>
    public static MemberWallet_Info ToModel(DataRow dr)
    {
        // A null row returns this default model with every property null.
        MemberWallet_Info model = new MemberWallet_Info();
        if (dr != null)
        {

            if (dr.Table.Columns.Contains("ID") && dr["ID"] != null)
            {
                model.ID = dr["ID"].ToString();
            }
            if (dr.Table.Columns.Contains("MemberID") && dr["MemberID"] != null)
            {
                model.MemberID = dr["MemberID"].ToString();
            }
            if (dr.Table.Columns.Contains("AccType") && dr["AccType"] != null)
            {
                model.AccType = dr["AccType"].ToString();
            }
            if (dr.Table.Columns.Contains("AccNo") && dr["AccNo"] != null)
            {
                model.AccNo = dr["AccNo"].ToString();
            }
            if (dr.Table.Columns.Contains("AccName") && dr["AccName"] != null)
            {
                model.AccName = dr["AccName"].ToString();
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
            // Only the inherited typed columns need the empty-string test before parsing.
            // Unparsable text throws, and no model is returned for the row.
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
        }
        return model;
    }
    /// <summary>
    /// Returns null for a null or empty table, so callers must check before iterating. Otherwise it
    /// returns one model per row in table order; two rows give a two-item list.
    /// </summary>
    public static IList<MemberWallet_Info> ToList(DataTable dt)
    {
        if (dt == null || dt.Rows.Count == 0)
        {
            return null;
        }
        IList<MemberWallet_Info> modelList = new List<MemberWallet_Info>();
        foreach (DataRow dr in dt.Rows)
        {
            modelList.Add(ToModel(dr));
        }
        return modelList;
    }
    }
}
