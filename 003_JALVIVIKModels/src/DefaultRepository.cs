namespace JALVIVIK.Models
{
    using System;
    using System.Data;
    using DataModels;

    /// <summary>
    /// Builds T from a DataRow, relying on the explicit conversion from DataRow to Estudiante.
    /// </summary>
    public class DefaultRepository<T> where T : Estudiante
    {
        public DefaultRepository()
        {
        }

        public T CreateInstanceOfModelFromDataRow(DataRow dataRow)
        {
            T result = (T)Activator.CreateInstance(typeof(T));

            // The result is the converted row, not the instance made above; the cast to T throws
            // if the conversion does not yield a T.
            return (T)(object)(Estudiante)dataRow;
        }

        private void Test()
        {
            DefaultRepository<Estudiante> t1 = new DefaultRepository<Estudiante>();
            DataRow dr = null;
            t1.CreateInstanceOfModelFromDataRow(dr);
        }
    }
}
