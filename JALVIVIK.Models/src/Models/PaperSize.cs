/*
 * Describes a paper kind, name and size as plain settable values; nothing is validated, and
 * changing Width or Height never updates Kind or PaperName. The parameterless constructor gives
 * Letter with width 612 and height 792.
 */
using System.ComponentModel;
using System.Globalization;

namespace JALVIVIK.Models.Models
{
    public class PaperSize
    {
        private PaperKind _kind;

        private string _paperName;

        private float _width;

        private float _height;

        public PaperSize()
            : this(PaperKind.Letter, "Letter", 612, 792)
        {
        }

        public PaperSize(PaperKind kind, string name, float width, float height)
        {
            _kind = kind;
            _paperName = name;
            _width = width;
            _height = height;
        }

        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public PaperKind Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        public string PaperName
        {
            get { return _paperName; }
            set { _paperName = value; }
        }

        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public override string ToString()
        {
            // Numbers use the invariant culture and the Kind text comes from the type converter
            // for PaperKind; the default instance yields
            // {Name=Letter,Kind=...,Height=792,Width=612}.
            return "{Name=" + PaperName
                   + ",Kind=" + TypeDescriptor.GetConverter(typeof(PaperKind)).ConvertToString((int) Kind)
                   + ",Height=" + Height.ToString(CultureInfo.InvariantCulture)
                   + ",Width=" + Width.ToString(CultureInfo.InvariantCulture) + "}";
        }
    }
}
