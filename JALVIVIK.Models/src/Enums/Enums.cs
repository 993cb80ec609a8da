using System;
using System.ComponentModel;
using System.Reflection;

namespace JALVIVIK.Models.Enums
{
    public static class Enums
    {
        /// <summary>
        /// The value of T whose [Description] text, or else whose name, is the given text; the
        /// first one declared wins when several share it.
        /// </summary>
        public static T GetEnumValueFromDescription<T>(string description)
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attribute = field.GetCustomAttribute<DescriptionAttribute>();
                if ((attribute != null && attribute.Description == description) || field.Name == description)
                {
                    return (T)field.GetValue(null);
                }
            }
            throw new ArgumentException(description, nameof(description));
        }
    }
}
