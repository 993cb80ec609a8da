/*
 * Base record for a person's identifying text fields and a status; the StudentCualitativo,
 * StudentLibreta and StudentNotas classes add their own data on top of it.
 */
using System;

namespace JALVIVIK.Models.RPAFramework.Models
{
    public class Student
    {
        string rude;
        string ci;
        string paterno;
        string materno;
        string nombres;
        string estado;

        public Student()
        {
        }

        public string Rude
        {
            get { return rude; }
            set { rude = value; }
        }

        public string Ci
        {
            get { return ci; }
            set { ci = value; }
        }

        public string Paterno
        {
            get { return paterno; }
            set { paterno = value; }
        }

        public string Materno
        {
            get { return materno; }
            set { materno = value; }
        }

        public string Nombres
        {
            get { return nombres; }
            set { nombres = value; }
        }

        public string Estado
        {
            get { return estado; }
            set { estado = value; }
        }

        /// <summary>
        /// Works like Registered.ToString but keeps the spaces. Example: Paterno null, Materno "B",
        /// Nombres "C" gives " B", which is trimmed and becomes "B C". If both surnames are blank
        /// the result is Nombres as it is, even when that is null. A null Nombres with a surname
        /// leaves a trailing space, as in "B ".
        /// </summary>
        public string GetFullName()
        {
            string fullName = this.Paterno + " " + this.Materno;
            if (string.IsNullOrWhiteSpace(fullName))
            {
                return this.Nombres;
            }

            return fullName.Trim() + " " + this.Nombres;
        }
    }
}
