/*
 * Holds one row of text values about a person, plus Opciones, a live IWebElement for that row.
 * ToString joins the name fields into one string with underscores.
 */
using OpenQA.Selenium;
using System;

namespace JALVIVIK.Models.RPAFramework.Models
{
    public class Registered
    {
        string id;
        string numero;
        string rude;
        string ci;
        string paterno;
        string materno;
        string nombres;
        string fechaNac;
        string estadoMatricula;
        string obsSegip;
        /// <summary>
        /// A live element reference, so it can only be used while its page is still loaded; after
        /// navigation Selenium raises StaleElementReferenceException on use.
        /// </summary>
        IWebElement opciones;


        public Registered()
        {

        }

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

        public string FechaNac
        {
            get { return fechaNac; }
            set { fechaNac = value; }
        }

        public string EstadoMatricula
        {
            get { return estadoMatricula; }
            set { estadoMatricula = value; }
        }

        public string ObsSegip
        {
            get { return obsSegip; }
            set { obsSegip = value; }
        }

        public IWebElement Opciones
        {
            get { return opciones; }
            set { opciones = value; }
        }

        /// <summary>
        /// Example: Paterno "A", Materno null, Nombres "C D" gives "A " (not blank), which becomes
        /// "A C D" and then "A_C_D". If both surnames are null or blank, Nombres is used alone, and
        /// a null Nombres then makes Replace throw.
        /// </summary>
        public override string ToString()
        {
            string fullName = this.Paterno + " " + this.Materno;

            if(string.IsNullOrWhiteSpace(fullName))
            {
                fullName = this.Nombres;
            }
            else
            {
                fullName = fullName.Trim() + " " + this.Nombres;
            }
            

            return fullName.Replace(' ','_');
        }



    }
}
