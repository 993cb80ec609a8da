/*
 * Base for table-mapped models. It carries the shared key, enable flag, audit and remark columns.
 * It also has a reflection converter that fills any type with a parameterless constructor from a
 * DataRow, matching column names to writable public properties. Area_Info and Building_Info use
 * their own hand-written ToModel methods rather than this converter. OperatorName has no
 * TableColumn attribute, and its name matches the alias in ModifyBy's ForeignKey arguments.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace JALVIVIK.Models
{
    /// <summary>
    /// 表模型抽象类
    /// </summary>
    [DataContract,Serializable]
    public abstract class AbsModel
    {
        /// <summary>
        /// 编号
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn, CP.Attribute.PrimaryKey]
        public string ID { get; set; }

        /// <summary>
        /// 开启状态：1-启用 0-停用
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn]
        public decimal? IsEnabled { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn]
        public string CreateBy { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn]
        [CP.Attribute.ForeignKey("Admin_Info", "AdminName as OperatorName", "ID", "left join", "absa")]
        public string ModifyBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn]
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        [CP.Attribute.TableColumn]
        public string Remarks { get; set; }

        /// <summary>
        /// 操作人（或添加人、最后一次修改人）
        /// </summary>
        [DataMember]
        public string OperatorName { get; set; }

        /// <summary>
        ///     dt 转 相关实体
        /// </summary>
        /// <returns></returns>
        protected internal static T EntityBuilder<T>(System.Data.DataRow dr)
        {
            // A null row yields default(T), so a reference type gets null rather than an empty
            // instance.
            if (dr == null) return default(T);

            var entity = Activator.CreateInstance<T>();

            var lstEntityProperty = entity.GetType().GetProperties().Where(u => u.CanWrite); //使用反射
            foreach (var entityProperty in lstEntityProperty)
            {
                var fieldName = entityProperty.Name;
                // A property with no matching column keeps its default, and so does one whose cell
                // is DBNull.
                if (!dr.Table.Columns.Contains(fieldName)) continue;
                var fieldValue = dr[fieldName];
                if (fieldValue == System.DBNull.Value) continue;
                // The raw value is assigned without conversion, so each column's type must be
                // assignable to its property; a decimal column going into a string property
                // throws.
                entityProperty.SetValue(entity, fieldValue, null);
            }
            return entity;
        }
    }
}
