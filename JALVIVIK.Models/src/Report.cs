using JALVIVIK.Attribute;
using System;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 报表统计信息
    /// </summary>
    [Serializable]
    [DataContract]
    [TableName]
    public class Report : AbsModel
    {
    }
}
