using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Text
{
    /// <summary>
    /// A string may hold several variants, one per context (such as a language): "♥" separates the
    /// variants and "♦" a context name from its value; a variant without a name is the default.
    /// A plain string is its own default variant.
    /// </summary>
    public class StringContext
    {
        public const string ContextSeparator = "♥";

        public const string ContextValueSeparator = "♦";

        public const string DefaultContext = "";

        private static readonly Lazy<StringContext> instance = new Lazy<StringContext>(() => new StringContext());

        public static StringContext Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// The culture name, such as "en-US", whose variant Localize picks.
        /// </summary>
        public string Language { get; set; }

        public IDictionary<string, string> GetContextValues(string value)
        {
            var result = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            if (value == null)
                return result;
            foreach (var part in value.Split(new[] {ContextSeparator}, StringSplitOptions.None))
            {
                var index = part.IndexOf(ContextValueSeparator, StringComparison.Ordinal);
                if (index < 0)
                    result[DefaultContext] = part;
                else
                    result[part.Substring(0, index)] = part.Substring(index + ContextValueSeparator.Length);
            }
            return result;
        }

        public string WithDefaultContext(string value)
        {
            return WithContext(value, DefaultContext);
        }

        public string WithContext(string value, string contextName)
        {
            return (contextName ?? DefaultContext) + ContextValueSeparator + value;
        }

        /// <summary>
        /// The variant for Language, else for its neutral culture ("en" for "en-US"), else the
        /// default variant, else the first one.
        /// </summary>
        public string Localize(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.Contains(ContextValueSeparator))
                return value;
            var values = GetContextValues(value);
            var language = Language ?? "";
            string result;
            if (values.TryGetValue(language, out result) && language != DefaultContext)
                return result;
            var dash = language.IndexOf('-');
            if (dash > 0 && values.TryGetValue(language.Substring(0, dash), out result))
                return result;
            if (values.TryGetValue(DefaultContext, out result))
                return result;
            return values.Values.FirstOrDefault();
        }
    }
}
