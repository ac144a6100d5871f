using System;
using System.Globalization;
using GalaSoft.MvvmLight;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    /// <summary>
    /// Looks up label text by the converter parameter. The bound value is ignored.
    /// </summary>
    public class LabelContentProvider : BaseConverter
    {
        #region Convertion methods

        /// <summary>
        /// Converts a id to an actual string for use as a header or label or button text
        /// </summary>
        /// <param name="value">A string, pointing to the header (not used, is part of the converter infrastructure)</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">A string, pointing to the header</param>
        /// <param name="culture"></param>
        /// <returns>If found, the localized string corresponding to the given id, else the last part of the id</returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var id = System.Convert.ToString(parameter);
            return GetContent(id);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Convertion methods

        /// <summary>
        /// With no divider, LastIndexOf returns -1 and the whole source is kept. For example,
        /// "Account.Header.Title" gives "Title" and "Title" stays "Title".
        /// </summary>
        private static string FindLastPart(string source, char divider)
        {
            var lastDot = source.LastIndexOf(divider);
            return source.Substring(lastDot + 1);
        }

        public static string GetContent(string key)
        {
            // Design mode skips ApplicationState and wraps the last part in backticks, e.g.
            // "`Title`", so placeholder labels stand out in the designer.
            if (ViewModelBase.IsInDesignModeStatic)
            {
                if (string.IsNullOrEmpty(key))
                {
                    return null;
                }
                return string.Format("`{0}`", FindLastPart(key, '.'));
            }

            // At run time an empty key gives "", while design mode returns null.
            if (string.IsNullOrEmpty(key))
            {
                return "";
            }

            // A missing key falls back to its last segment rather than failing.
            if (!ApplicationState.HasContent(key))
            {
                return FindLastPart(key, '.');
            }

            return ApplicationState.FindContent(key);
        }
    }
}
