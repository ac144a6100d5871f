/*
 * Length check with an English message that names the field, for example "Title must be a string
 * with a maximum length of 50." for a name of Title and a limit of 50.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenroMex.Wpf.Infrastructure.Validation
{
    [AttributeUsage(AttributeTargets.Property)]
    public class StringLengthAttribute : System.ComponentModel.DataAnnotations.StringLengthAttribute
    {
        public StringLengthAttribute(int maximumLength)
            : base(maximumLength)
        { }

        public override string FormatErrorMessage(string name)
        {
            var validationMessageWithFormat = string.Format("{0} {1}", name, "must be a string with a maximum length of {0}.");

            if (String.IsNullOrEmpty(validationMessageWithFormat))
                return string.Empty;

            return string.Format(validationMessageWithFormat, MaximumLength);
        }
    }
}
