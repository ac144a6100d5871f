/*
 * Acts as a one-way converter and also as a list of type-name/template pairs. It returns the
 * template from the first pair whose name equals the value's runtime type name.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Data;
using System.Linq;

namespace RenroMex.Wpf.Assets.Converters
{

    public class TypeDataTemplate
    {
        public string Type { get; set; }
        public DataTemplate DataTemplate { get; set; }
    }

    public class TypeDataTemplateConverter : List<TypeDataTemplate>, IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                // Null has no type, so no template is chosen.
                return null;
            }

            // Name is the simple type name, so a value of type Foo.Customer matches "Customer" in
            // any namespace; base types and interfaces never match.
            var searchType = value.GetType().Name;
            return this.Where(item => item.Type == searchType)
                .Select(item => item.DataTemplate)
                .FirstOrDefault();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

}
