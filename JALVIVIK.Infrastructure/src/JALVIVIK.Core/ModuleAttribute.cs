using System;
using System.ComponentModel.Composition;
using JALVIVIK.Core.Interfaces;

namespace JALVIVIK.Core
{
    /// <summary>
    /// Exports a class as an IModule, with the module's name as metadata ("Name").
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleAttribute : ExportAttribute
    {
        public ModuleAttribute(string name)
            : base(typeof(IModule))
        {
            Name = name;
        }

        public string Name { get; }
    }
}
