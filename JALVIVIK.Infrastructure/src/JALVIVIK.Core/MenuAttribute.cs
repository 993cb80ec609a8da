using System;
using System.ComponentModel.Composition;
using JALVIVIK.Core.Interfaces;

namespace JALVIVIK.Core
{
    /// <summary>
    /// Exports a class as an IMenu, with the name of its module as metadata ("Name").
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class MenuAttribute : ExportAttribute
    {
        public MenuAttribute(string name)
            : base(typeof(IMenu))
        {
            Name = name;
        }

        public string Name { get; }
    }
}
