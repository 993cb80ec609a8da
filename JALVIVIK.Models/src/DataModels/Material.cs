/*
 * Holds one material entry: a name, a ListBoxItem category, an integer quantity, a description, an
 * existence flag and an integer index, with no checks on any of them.
 */
using System;

namespace JALVIVIK.Models.DataModels
{
    public class Material
    {
        string nombre;
        /// <summary>
        /// Categoria holds a reference to a ListBoxItem, so a change to that item shows through
        /// every Material that shares it.
        /// </summary>
        ListBoxItem categoria;
        int cantidad;
        string descripcion;
        bool existe;
        int index;

        public Material() { }
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }
        public ListBoxItem Categoria
        {
            get { return categoria; }
            set { categoria = value; }
        }
        public int Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }
        public string Descripcion
        {
            get { return descripcion; }
            set { descripcion = value; }
        }
        public bool Existe
        {
            get { return existe; }
            set { existe = value; }
        }
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
