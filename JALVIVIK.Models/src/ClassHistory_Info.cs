/*
 * Turns rows of the ClassHistory_Info table into typed ClassHistory_Info objects, one object per
 * row. ToModel reads a single DataRow column by column, copying each column that is present into
 * the matching property and parsing numbers and dates where the property type needs it, then fills
 * the audit members inherited from AbsModel. ToList walks a DataTable in row order and hands every
 * row to ToModel. The attributes attach a table name and column names to the class and its
 * properties, and DataMember marks which of them take part in data-contract serialization. The
 * objects hold no state beyond their properties, so calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALVIVIK.Attribute;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 班级课程安排历史记录表(ClassHistory_Info)数据模型
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName("ClassHistory_Info")]
    public class ClassHistory_Info : AbsModel
    {
        /// <summary>
        /// 主键，自动生成
        /// </summary>
        [DataMember]
        [TableColumn("LogID")]
        public int? LogID { get; set; }

        /// <summary>
        /// 班级课程安排Id
        /// </summary>
        [DataMember]
        [TableColumn("ClassArrangeID")]
        public string ClassArrangeID { get; set; }

        /// <summary>
        /// 班级G1Id
        /// </summary>
        [DataMember]
        [TableColumn("ClassID")]
        public string ClassID { get; set; }

        /// <summary>
        /// 班级编号
        /// </summary>
        [DataMember]
        [TableColumn("ClassNo")]
        public string ClassNo { get; set; }

        /// <summary>
        /// 班级名称
        /// </summary>
        [DataMember]
        [TableColumn("ClassName")]
        public string ClassName { get; set; }

        /// <summary>
        /// 二级分校Id
        /// </summary>
        [DataMember]
        [TableColumn("DeptID")]
        public string DeptID { get; set; }

        /// <summary>
        /// 学年
        /// </summary>
        [DataMember]
        [TableColumn("XNo")]
        public string XNo { get; set; }

        /// <summary>
        /// 学期
        /// </summary>
        [DataMember]
        [TableColumn("XQNo")]
        public string XQNo { get; set; }

        /// <summary>
        /// 班级编码(学年+学期+顺序[年级编号])
        /// </summary>
        [DataMember]
        [TableColumn("ClassFullNo")]
        public string ClassFullNo { get; set; }

        /// <summary>
        /// 一级关键字编码
        /// </summary>
        [DataMember]
        [TableColumn("OneKeyCode")]
        public string OneKeyCode { get; set; }

        /// <summary>
        /// 一级关键字值
        /// </summary>
        [DataMember]
        [TableColumn("OneKeyValue")]
        public string OneKeyValue { get; set; }

        /// <summary>
        /// 二级关键字编码
        /// </summary>
        [DataMember]
        [TableColumn("TwoKeyCode")]
        public string TwoKeyCode { get; set; }

        /// <summary>
        /// 二级关键字值
        /// </summary>
        [DataMember]
        [TableColumn("TwoKeyValue")]
        public string TwoKeyValue { get; set; }

        /// <summary>
        /// 三级关键字编码
        /// </summary>
        [DataMember]
        [TableColumn("ThreeKeyCode")]
        public string ThreeKeyCode { get; set; }

        /// <summary>
        /// 三级关键字值
        /// </summary>
        [DataMember]
        [TableColumn("ThreeKeyValue")]
        public string ThreeKeyValue { get; set; }

        /// <summary>
        /// 四级关键字编码
        /// </summary>
        [DataMember]
        [TableColumn("FourKeyCode")]
        public string FourKeyCode { get; set; }

        /// <summary>
        /// 四级关键字值
        /// </summary>
        [DataMember]
        [TableColumn("FourKeyValue")]
        public string FourKeyValue { get; set; }

        /// <summary>
        /// 五级关键字编码
        /// </summary>
        [DataMember]
        [TableColumn("FiveKeyCode")]
        public string FiveKeyCode { get; set; }

        /// <summary>
        /// 五级关键字值
        /// </summary>
        [DataMember]
        [TableColumn("FiveKeyValue")]
        public string FiveKeyValue { get; set; }

        /// <summary>
        /// 上课人数
        /// </summary>
        [DataMember]
        [TableColumn("StudentCount")]
        public int? StudentCount { get; set; }

        /// <summary>
        /// 班级形式编码
        /// </summary>
        [DataMember]
        [TableColumn("ClassTypeCode")]
        public string ClassTypeCode { get; set; }

        /// <summary>
        /// 班主任
        /// </summary>
        [DataMember]
        [TableColumn("ClassMasterID")]
        public string ClassMasterID { get; set; }

        /// <summary>
        /// 第一副班主任
        /// </summary>
        [DataMember]
        [TableColumn("ViceMasterID1")]
        public string ViceMasterID1 { get; set; }

        /// <summary>
        /// 第二副班主任
        /// </summary>
        [DataMember]
        [TableColumn("ViceMasterID2")]
        public string ViceMasterID2 { get; set; }

        /// <summary>
        /// 教室
        /// </summary>
        [DataMember]
        [TableColumn("TeachingAreaID")]
        public string TeachingAreaID { get; set; }

        /// <summary>
        /// 上课地点编码
        /// </summary>
        [DataMember]
        [TableColumn("ClassAddressCode")]
        public string ClassAddressCode { get; set; }

        /// <summary>
        /// 教学组长
        /// </summary>
        [DataMember]
        [TableColumn("TeachingLeaderID")]
        public string TeachingLeaderID { get; set; }

        /// <summary>
        /// 年级组长
        /// </summary>
        [DataMember]
        [TableColumn("GradeLeaderID")]
        public string GradeLeaderID { get; set; }

        /// <summary>
        /// 开班时间
        /// </summary>
        [DataMember]
        [TableColumn("OpenClassDate")]
        public DateTime? OpenClassDate { get; set; }

        /// <summary>
        /// 结业时间
        /// </summary>
        [DataMember]
        [TableColumn("CloseDate")]
        public DateTime? CloseDate { get; set; }

        /// <summary>
        /// 课程类型ID
        /// </summary>
        [DataMember]
        [TableColumn("CourseTypeID")]
        public decimal? CourseTypeID { get; set; }

        /// <summary>
        /// 课程类型名称
        /// </summary>
        [DataMember]
        [TableColumn("CourseTypeName")]
        public string CourseTypeName { get; set; }

        /// <summary>
        /// 适用考核方式ID
        /// </summary>
        [DataMember]
        [TableColumn("AssessMethodID")]
        public decimal? AssessMethodID { get; set; }

        /// <summary>
        /// 适用考核方式名称
        /// </summary>
        [DataMember]
        [TableColumn("AssessMethodName")]
        public string AssessMethodName { get; set; }

        /// <summary>
        /// 适用等级ID
        /// </summary>
        [DataMember]
        [TableColumn("GradeTypeID")]
        public decimal? GradeTypeID { get; set; }

        /// <summary>
        /// 适用等级名称
        /// </summary>
        [DataMember]
        [TableColumn("GradeTypeName")]
        public string GradeTypeName { get; set; }

        /// <summary>
        /// 计划类别ID
        /// </summary>
        [DataMember]
        [TableColumn("PlanTypeID")]
        public decimal? PlanTypeID { get; set; }

        /// <summary>
        /// 计划类别名称
        /// </summary>
        [DataMember]
        [TableColumn("PlanTypeName")]
        public string PlanTypeName { get; set; }

        /// <summary>
        /// 课表ID
        /// </summary>
        [DataMember]
        [TableColumn("ScheduleID")]
        public decimal? ScheduleID { get; set; }

        /// <summary>
        /// 课表名称
        /// </summary>
        [DataMember]
        [TableColumn("ScheduleName")]
        public string ScheduleName { get; set; }

        /// <summary>
        /// 开班人数范围上限
        /// </summary>
        [DataMember]
        [TableColumn("OpenMaxNumber")]
        public decimal? OpenMaxNumber { get; set; }

        /// <summary>
        /// 开班人数范围下限
        /// </summary>
        [DataMember]
        [TableColumn("OpenMinNumber")]
        public decimal? OpenMinNumber { get; set; }

        /// <summary>
        /// 商品Id，Java College_Info的商品Id关系
        /// </summary>
        [DataMember]
        [TableColumn("GoodsID")]
        public string GoodsID { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember]
        [TableColumn("GoodsName")]
        public string GoodsName { get; set; }

        /// <summary>
        /// 更新版本号,当该班级有记录插入进入此班级历史记录表中,该版本号每逢当月第一天会加1
        /// </summary>
        [DataMember]
        [TableColumn("UpdateVersion")]
        public int? UpdateVersion { get; set; }

        /// <summary>
        /// 是否该版本号最后一次更改
        /// </summary>
        [DataMember]
        [TableColumn("IsEndChange")]
        public decimal? IsEndChange { get; set; }

        /// <summary>
        /// SC.Schedule_Cfg(排课系统)内的ID
        /// </summary>
        [DataMember]
        [TableColumn("ScheduleCfgID")]
        public string ScheduleCfgID { get; set; }

        /// <summary>
        /// SC.Schedule_Cfg(排课系统)内的班级代码
        /// </summary>
        [DataMember]
        [TableColumn("ScheduleCfgClassCode")]
        public string ScheduleCfgClassCode { get; set; }


        /// <summary>
        /// 从DataRow中获取数据实体
        /// </summary>
        /// <param name="dr">DataRow对象</param>
        /// <returns>数据实体</returns>
        public static ClassHistory_Info ToModel(System.Data.DataRow dr)
        {
            // The instance is created before the null check, so even a null row yields an object
            // rather than null. Every property starts unset until a matching column fills it.
            ClassHistory_Info entity = new ClassHistory_Info();
            // With a null row, all reading is skipped and the blank instance is returned. Callers
            // therefore cannot tell a null row from a row that has none of the known columns.
            if (dr != null)
            {
                // Numeric and date columns pass three checks: the column must exist, the cell must
                // not be null, and its text must not be empty. A database NULL arrives as
                // DBNull.Value, whose ToString() is the empty string, so the third check is what
                // keeps such a cell at null instead of handing "" to int.Parse.
                if (dr.Table.Columns.Contains("LogID") && dr["LogID"] != null && dr["LogID"].ToString() != "")
                {
                    // int.Parse uses the current culture and needs whole-number text. "42" gives
                    // 42, while text such as "42.0" or a value above Int32.MaxValue throws, and
                    // the exception leaves ToModel without returning an entity.
                    entity.LogID = int.Parse(dr["LogID"].ToString());
                }
                // String columns get only the existence and null checks. A database NULL comes
                // back as DBNull.Value rather than null, so such a cell still passes and the
                // property becomes "" instead of staying null. A missing column is the only way to
                // leave the property null.
                if (dr.Table.Columns.Contains("ClassArrangeID") && dr["ClassArrangeID"] != null)
                {
                    entity.ClassArrangeID = dr["ClassArrangeID"].ToString();
                }
                if (dr.Table.Columns.Contains("ClassID") && dr["ClassID"] != null)
                {
                    entity.ClassID = dr["ClassID"].ToString();
                }
                if (dr.Table.Columns.Contains("ClassNo") && dr["ClassNo"] != null)
                {
                    entity.ClassNo = dr["ClassNo"].ToString();
                }
                if (dr.Table.Columns.Contains("ClassName") && dr["ClassName"] != null)
                {
                    entity.ClassName = dr["ClassName"].ToString();
                }
                if (dr.Table.Columns.Contains("DeptID") && dr["DeptID"] != null)
                {
                    entity.DeptID = dr["DeptID"].ToString();
                }
                if (dr.Table.Columns.Contains("XNo") && dr["XNo"] != null)
                {
                    entity.XNo = dr["XNo"].ToString();
                }
                if (dr.Table.Columns.Contains("XQNo") && dr["XQNo"] != null)
                {
                    entity.XQNo = dr["XQNo"].ToString();
                }
                // The value is copied as stored and is not rebuilt here from XNo, XQNo or any
                // other property, so it can disagree with them if the row does.
                if (dr.Table.Columns.Contains("ClassFullNo") && dr["ClassFullNo"] != null)
                {
                    entity.ClassFullNo = dr["ClassFullNo"].ToString();
                }
                // The five key levels are read as independent code/value pairs. Nothing checks
                // that a value has a code or that the levels are filled in order, so a row may set
                // TwoKeyCode while OneKeyCode is empty.
                if (dr.Table.Columns.Contains("OneKeyCode") && dr["OneKeyCode"] != null)
                {
                    entity.OneKeyCode = dr["OneKeyCode"].ToString();
                }
                if (dr.Table.Columns.Contains("OneKeyValue") && dr["OneKeyValue"] != null)
                {
                    entity.OneKeyValue = dr["OneKeyValue"].ToString();
                }
                if (dr.Table.Columns.Contains("TwoKeyCode") && dr["TwoKeyCode"] != null)
                {
                    entity.TwoKeyCode = dr["TwoKeyCode"].ToString();
                }
                if (dr.Table.Columns.Contains("TwoKeyValue") && dr["TwoKeyValue"] != null)
                {
                    entity.TwoKeyValue = dr["TwoKeyValue"].ToString();
                }
                if (dr.Table.Columns.Contains("ThreeKeyCode") && dr["ThreeKeyCode"] != null)
                {
                    entity.ThreeKeyCode = dr["ThreeKeyCode"].ToString();
                }
                if (dr.Table.Columns.Contains("ThreeKeyValue") && dr["ThreeKeyValue"] != null)
                {
                    entity.ThreeKeyValue = dr["ThreeKeyValue"].ToString();
                }
                if (dr.Table.Columns.Contains("FourKeyCode") && dr["FourKeyCode"] != null)
                {
                    entity.FourKeyCode = dr["FourKeyCode"].ToString();
                }
                if (dr.Table.Columns.Contains("FourKeyValue") && dr["FourKeyValue"] != null)
                {
                    entity.FourKeyValue = dr["FourKeyValue"].ToString();
                }
                if (dr.Table.Columns.Contains("FiveKeyCode") && dr["FiveKeyCode"] != null)
                {
                    entity.FiveKeyCode = dr["FiveKeyCode"].ToString();
                }
                if (dr.Table.Columns.Contains("FiveKeyValue") && dr["FiveKeyValue"] != null)
                {
                    entity.FiveKeyValue = dr["FiveKeyValue"].ToString();
                }
                // StudentCount follows the same guarded int.Parse path as LogID. An empty or NULL
                // cell leaves it null, so null means no value and stays distinct from a count of
                // 0.
                if (dr.Table.Columns.Contains("StudentCount") && dr["StudentCount"] != null && dr["StudentCount"].ToString() != "")
                {
                    entity.StudentCount = int.Parse(dr["StudentCount"].ToString());
                }
                if (dr.Table.Columns.Contains("ClassTypeCode") && dr["ClassTypeCode"] != null)
                {
                    entity.ClassTypeCode = dr["ClassTypeCode"].ToString();
                }
                // The columns from here to GradeLeaderID are copied as plain text with no lookup
                // against any other record. A NULL cell therefore shows up as "".
                if (dr.Table.Columns.Contains("ClassMasterID") && dr["ClassMasterID"] != null)
                {
                    entity.ClassMasterID = dr["ClassMasterID"].ToString();
                }
                if (dr.Table.Columns.Contains("ViceMasterID1") && dr["ViceMasterID1"] != null)
                {
                    entity.ViceMasterID1 = dr["ViceMasterID1"].ToString();
                }
                if (dr.Table.Columns.Contains("ViceMasterID2") && dr["ViceMasterID2"] != null)
                {
                    entity.ViceMasterID2 = dr["ViceMasterID2"].ToString();
                }
                if (dr.Table.Columns.Contains("TeachingAreaID") && dr["TeachingAreaID"] != null)
                {
                    entity.TeachingAreaID = dr["TeachingAreaID"].ToString();
                }
                if (dr.Table.Columns.Contains("ClassAddressCode") && dr["ClassAddressCode"] != null)
                {
                    entity.ClassAddressCode = dr["ClassAddressCode"].ToString();
                }
                if (dr.Table.Columns.Contains("TeachingLeaderID") && dr["TeachingLeaderID"] != null)
                {
                    entity.TeachingLeaderID = dr["TeachingLeaderID"].ToString();
                }
                if (dr.Table.Columns.Contains("GradeLeaderID") && dr["GradeLeaderID"] != null)
                {
                    entity.GradeLeaderID = dr["GradeLeaderID"].ToString();
                }
                // When the cell holds a DateTime, it is turned into text with the current
                // culture's general pattern and parsed back with the same culture. That pattern
                // has no fractional seconds, so 08:30:15.250 comes back as 08:30:15. Text in a
                // format the culture cannot read makes DateTime.Parse throw.
                if (dr.Table.Columns.Contains("OpenClassDate") && dr["OpenClassDate"] != null && dr["OpenClassDate"].ToString() != "")
                {
                    entity.OpenClassDate = DateTime.Parse(dr["OpenClassDate"].ToString());
                }
                // CloseDate is parsed separately from OpenClassDate and nothing compares the two,
                // so a close date earlier than the open date is kept as read.
                if (dr.Table.Columns.Contains("CloseDate") && dr["CloseDate"] != null && dr["CloseDate"].ToString() != "")
                {
                    entity.CloseDate = DateTime.Parse(dr["CloseDate"].ToString());
                }
                // The ID columns in this block use decimal.Parse rather than int.Parse, so
                // fractional text such as "3.5" is accepted. Each ID and its name column are read
                // independently and may disagree, or one may be set while the other stays empty.
                if (dr.Table.Columns.Contains("CourseTypeID") && dr["CourseTypeID"] != null && dr["CourseTypeID"].ToString() != "")
                {
                    entity.CourseTypeID = decimal.Parse(dr["CourseTypeID"].ToString());
                }
                if (dr.Table.Columns.Contains("CourseTypeName") && dr["CourseTypeName"] != null)
                {
                    entity.CourseTypeName = dr["CourseTypeName"].ToString();
                }
                if (dr.Table.Columns.Contains("AssessMethodID") && dr["AssessMethodID"] != null && dr["AssessMethodID"].ToString() != "")
                {
                    entity.AssessMethodID = decimal.Parse(dr["AssessMethodID"].ToString());
                }
                if (dr.Table.Columns.Contains("AssessMethodName") && dr["AssessMethodName"] != null)
                {
                    entity.AssessMethodName = dr["AssessMethodName"].ToString();
                }
                if (dr.Table.Columns.Contains("GradeTypeID") && dr["GradeTypeID"] != null && dr["GradeTypeID"].ToString() != "")
                {
                    entity.GradeTypeID = decimal.Parse(dr["GradeTypeID"].ToString());
                }
                if (dr.Table.Columns.Contains("GradeTypeName") && dr["GradeTypeName"] != null)
                {
                    entity.GradeTypeName = dr["GradeTypeName"].ToString();
                }
                if (dr.Table.Columns.Contains("PlanTypeID") && dr["PlanTypeID"] != null && dr["PlanTypeID"].ToString() != "")
                {
                    entity.PlanTypeID = decimal.Parse(dr["PlanTypeID"].ToString());
                }
                if (dr.Table.Columns.Contains("PlanTypeName") && dr["PlanTypeName"] != null)
                {
                    entity.PlanTypeName = dr["PlanTypeName"].ToString();
                }
                // ScheduleID is parsed on the same guarded decimal path. ScheduleName is copied as
                // text right after it, with no check that the two belong together.
                if (dr.Table.Columns.Contains("ScheduleID") && dr["ScheduleID"] != null && dr["ScheduleID"].ToString() != "")
                {
                    entity.ScheduleID = decimal.Parse(dr["ScheduleID"].ToString());
                }
                if (dr.Table.Columns.Contains("ScheduleName") && dr["ScheduleName"] != null)
                {
                    entity.ScheduleName = dr["ScheduleName"].ToString();
                }
                // The two enrolment bounds are parsed one at a time with no ordering check.
                // OpenMinNumber can end up larger than OpenMaxNumber, or either can be null while
                // the other is set.
                if (dr.Table.Columns.Contains("OpenMaxNumber") && dr["OpenMaxNumber"] != null && dr["OpenMaxNumber"].ToString() != "")
                {
                    entity.OpenMaxNumber = decimal.Parse(dr["OpenMaxNumber"].ToString());
                }
                if (dr.Table.Columns.Contains("OpenMinNumber") && dr["OpenMinNumber"] != null && dr["OpenMinNumber"].ToString() != "")
                {
                    entity.OpenMinNumber = decimal.Parse(dr["OpenMinNumber"].ToString());
                }
                // GoodsID and GoodsName are copied as text like the other string columns, so a
                // NULL cell becomes "".
                if (dr.Table.Columns.Contains("GoodsID") && dr["GoodsID"] != null)
                {
                    entity.GoodsID = dr["GoodsID"].ToString();
                }
                if (dr.Table.Columns.Contains("GoodsName") && dr["GoodsName"] != null)
                {
                    entity.GoodsName = dr["GoodsName"].ToString();
                }
                // UpdateVersion is only read here. Nothing in this method increments it or derives
                // it from any date.
                if (dr.Table.Columns.Contains("UpdateVersion") && dr["UpdateVersion"] != null && dr["UpdateVersion"].ToString() != "")
                {
                    entity.UpdateVersion = int.Parse(dr["UpdateVersion"].ToString());
                }
                // IsEndChange is held as decimal? and parsed with decimal.Parse, so the stored
                // number is kept as is and not turned into a bool.
                if (dr.Table.Columns.Contains("IsEndChange") && dr["IsEndChange"] != null && dr["IsEndChange"].ToString() != "")
                {
                    entity.IsEndChange = decimal.Parse(dr["IsEndChange"].ToString());
                }
                // The two ScheduleCfg columns are copied as text, and no link to another record is
                // resolved here.
                if (dr.Table.Columns.Contains("ScheduleCfgID") && dr["ScheduleCfgID"] != null)
                {
                    entity.ScheduleCfgID = dr["ScheduleCfgID"].ToString();
                }
                if (dr.Table.Columns.Contains("ScheduleCfgClassCode") && dr["ScheduleCfgClassCode"] != null)
                {
                    entity.ScheduleCfgClassCode = dr["ScheduleCfgClassCode"].ToString();
                }


                // From here on the columns fill members that are not declared in this class and so
                // come from AbsModel. They use the same checks, so a row that lacks these columns
                // leaves those members untouched.
                if (dr.Table.Columns.Contains("IsEnabled") && dr["IsEnabled"] != null && dr["IsEnabled"].ToString() != "")
                {
                    entity.IsEnabled = decimal.Parse(dr["IsEnabled"].ToString());
                }
                if (dr.Table.Columns.Contains("CreateBy") && dr["CreateBy"] != null)
                {
                    entity.CreateBy = dr["CreateBy"].ToString();
                }
                // CreateDate and ModifyDate take the same culture-dependent text round trip as the
                // dates above, including the loss of fractional seconds.
                if (dr.Table.Columns.Contains("CreateDate") && dr["CreateDate"] != null && dr["CreateDate"].ToString() != "")
                {
                    entity.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                if (dr.Table.Columns.Contains("ModifyBy") && dr["ModifyBy"] != null)
                {
                    entity.ModifyBy = dr["ModifyBy"].ToString();
                }
                if (dr.Table.Columns.Contains("ModifyDate") && dr["ModifyDate"] != null && dr["ModifyDate"].ToString() != "")
                {
                    entity.ModifyDate = DateTime.Parse(dr["ModifyDate"].ToString());
                }
                // Remarks and OperatorName are copied as text, with "" for a NULL cell.
                if (dr.Table.Columns.Contains("Remarks") && dr["Remarks"] != null)
                {
                    entity.Remarks = dr["Remarks"].ToString();
                }
                if (dr.Table.Columns.Contains("OperatorName") && dr["OperatorName"] != null)
                {
                    entity.OperatorName = dr["OperatorName"].ToString();
                }
            }
            // The entity is returned whether or not any column matched. An exception from any
            // Parse call above ends the method before this point.
            return entity;
        }
        /// <summary>
        /// 从DataTable中获取数据实体列表
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns>数据实体列表</returns>
        public static IList<ClassHistory_Info> ToList(System.Data.DataTable dt)
        {
            // A null table and a table with zero rows both return null rather than an empty list,
            // so callers must check for null before iterating or counting.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            // Rows are converted in the table's own order, one entity per row, so each list index
            // matches its row index.
            List<ClassHistory_Info> list = new List<ClassHistory_Info>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // If ToModel throws on any row, the exception leaves ToList and no partial list is
                // returned.
                list.Add(ClassHistory_Info.ToModel(dr));
            }
            return list;
        }
    }
}
