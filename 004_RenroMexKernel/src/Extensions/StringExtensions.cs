/*
 * Provides string helpers: a trim that accepts null, thin wrappers that forward context and
 * localization calls to the shared StringContext instance, and a word-prefix search for full-text
 * style matching.
 */
namespace RenroMex.Kernel.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class StringExtensions
    {
        #region Constants

        private const string contextSeparator = "♥";

        private const string contextValueSeparator = "♦";

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Null and empty input both return string.Empty, so this method never returns null.
        /// </summary>
        public static string SafeTrim(this string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return value.Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// This and the next three methods only forward to StringContext.Instance, whose Language
        /// is set by Context.Register.
        /// </summary>
        public static IDictionary<string, string> GetContextValues(this string value)
        {
            return Zalsania.Kernel.Text.StringContext.Instance.GetContextValues(value);
        }

        public static string WithDefaultContext(this string value)
        {
            return Zalsania.Kernel.Text.StringContext.Instance.WithDefaultContext(value);
        }

        public static string WithContext(this string value, string contextName)
        {
            return Zalsania.Kernel.Text.StringContext.Instance.WithContext(value, contextName);
        }

        public static string Localized(this string value)
        {
            return Zalsania.Kernel.Text.StringContext.Instance.Localize(value);
        }


        /// <summary>
        /// Проверяет, начинаются ли слова текста со слова или множества комбинаций слов
        /// </summary>
        /// <param name="value">Исходный текст</param>
        /// <param name="searchFor">что ищем</param>
        /// <param name="operation">Операции - and - между словами в searchFor and, or - или</param>
        public static bool StartsWithFullText(this string value, string searchFor, string operation = "AND")
        {
            // An empty search matches everything, and it is checked before the value, so even a
            // null value passes.
            if (string.IsNullOrWhiteSpace(searchFor))
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            // Both strings are split on spaces with empty pieces dropped, so runs of spaces do not
            // create empty words.
            var valueList = value.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
            var searchList = searchFor.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            // Only "AND", in any case, requires every search word to be a prefix of some value
            // word; any other operation, null included, needs just one. Example: for the value
            // "Red Apple Pie", the search "ap pi" passes under AND, while "ap xy" fails under AND
            // but passes otherwise.
            if (string.Equals(operation, "AND", StringComparison.InvariantCultureIgnoreCase))
            {
                // Prefixes are compared ordinally ignoring case, so "AP" matches "apple".
                return searchList.Select(compareItem => valueList.Any(valueItem => valueItem.StartsWith(compareItem, StringComparison.OrdinalIgnoreCase))).All(it => it);
            }
            return searchList.Select(compareItem => valueList.Any(valueItem => valueItem.StartsWith(compareItem, StringComparison.OrdinalIgnoreCase))).Any(it => it);
        }

        #endregion
    }
}
