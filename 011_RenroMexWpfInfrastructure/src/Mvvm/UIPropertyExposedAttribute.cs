using System;

namespace RenroMex.Wpf.Infrastructure.Mvvm
{
    /// <summary>
    /// Marks a view-model property that is exposed to the UI, with a description for designers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class UIPropertyExposedAttribute : Attribute
    {
        public UIPropertyExposedAttribute(string description)
        {
            Description = description;
            ShowInNotificationDesigner = true;
        }

        public string Description { get; private set; }

        /// <summary>
        /// Whether the notification designer lists the property; true unless set.
        /// </summary>
        public bool ShowInNotificationDesigner { get; set; }
    }
}
