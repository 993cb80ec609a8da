/*
 * Builds a model of type T, which is Estudiante or a subtype, from a DataRow. It converts the row
 * to Estudiante and, when the result is not already a T, copies every field declared on Estudiante
 * and its base types into a fresh T.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Data;
    using System.Reflection;
    using DataModels;

    public class DefaultRepository<T> where T : Estudiante
    {
        public DefaultRepository()
        {
        }

        public T CreateInstanceOfModelFromDataRow(DataRow dataRow)
        {
            // T needs a public parameterless constructor, or Activator throws. This instance is
            // thrown away when the early return below fires.
            T result = (T)Activator.CreateInstance(typeof(T));

            // The converted row is returned when it already is a T; otherwise its state is copied
            // into the instance made above.
            Estudiante converted = (Estudiante)dataRow;
            if (converted == null || converted is T)
            {
                return (T)(object)converted;
            }

            // Walks from Estudiante up to object. DeclaredOnly takes each level's own fields once,
            // private ones included, so fields added by T itself keep the values T's constructor
            // gave them.
            for (Type type = typeof(Estudiante); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(result, field.GetValue(converted));
                }
            }

            return result;
        }

        private void Test()
        {
            DefaultRepository<Estudiante> t1 = new DefaultRepository<Estudiante>();
            DataRow dr = null;
            t1.CreateInstanceOfModelFromDataRow(dr);
        }
    }
}
