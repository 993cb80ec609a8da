/*
 * Holds one enrolled student's identifiers, name parts, birth date, state and an observation, all
 * as strings. ToString builds an underscore-joined key from the name.
 */
using System;

namespace JALVIVIK.Models.DataModels
{
    public class Inscrito
    {
        string id;
        string numero;
        string rude;
        string ci;
        string paterno;
        string materno;
        string nombres;
        string nacimiento;
        string estado;
        string obs_segip;
        public Inscrito() { }
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Numero
        {
            get { return numero; }
            set { numero = value; }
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

        public string Nacimiento
        {
            get { return nacimiento; }
            set { nacimiento = value; }
        }
        public string Estado
        {
            get { return estado; }
            set { estado = value; }
        }
        public string ObsSegip
        {
            get { return obs_segip; }
            set { obs_segip = value; }
        }

        public override string ToString()
        {
            // Concatenating null strings gives empty text, so when both surnames are null the
            // result is a single space.
            var result = this.Paterno + " " + this.Materno;
            // When the surname part is only whitespace, the result falls back to nombres alone and
            // gets no leading separator.
            if (string.IsNullOrWhiteSpace(result))
                result = this.Nombres;
            else
                result = result.Trim() + " " + this.Nombres;
            // Spaces become underscores, so paterno "Flores", materno null and nombres "Ana Maria"
            // give "Flores Ana Maria" and then "Flores_Ana_Maria". If every name part is null,
            // result is null and Replace throws.
            return result.Replace(' ', '_');
        }
    }
}
