/*
 * WPF binding rule that accepts only a non-blank string that is a well-formed absolute URI. Null,
 * non-string values and relative paths such as folder/file fail with one fixed message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace RenroMex.Wpf.Infrastructure.Validation
{
    public class UriValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string valueAsString = value as string;
            if (String.IsNullOrWhiteSpace(valueAsString) ||
                !Uri.IsWellFormedUriString(valueAsString, UriKind.Absolute))
            {
                return new ValidationResult(false, "Wrong Uri format");
            }
            return new ValidationResult(true, null);
        }
    }
}
