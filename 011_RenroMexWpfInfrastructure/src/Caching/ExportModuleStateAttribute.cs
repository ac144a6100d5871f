/*
 * Defines an attribute, usable once per class, that carries one name string set only at
 * construction.
 */
using System;

namespace RenroMex.Wpf.Infrastructure.Caching
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportModuleStateAttribute : Attribute
    {
        public string Name { get; private set; }

        public ExportModuleStateAttribute(string name)
        {
            this.Name = name;
        }
    }
}
