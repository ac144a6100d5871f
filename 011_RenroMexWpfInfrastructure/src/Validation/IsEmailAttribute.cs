/*
 * Validates an optional email property. Empty or null values pass, so a mandatory field also needs
 * a required check. Any other value passes only if EmailAddress.TryParse accepts its string form.
 */
using System.ComponentModel.DataAnnotations;
using RenroMex.Kernel.Account;

namespace RenroMex.Wpf.Infrastructure.Validation
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class IsEmailAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (string.IsNullOrEmpty(System.Convert.ToString(value)))
            {
                return ValidationResult.Success;
            }

            EmailAddress emailAddress;
            var result = EmailAddress.TryParse(System.Convert.ToString(value), out emailAddress);
            if (!result)
            {
                return new ValidationResult("You have mistyped your email! Example: @renroMex.example");
            }
            return ValidationResult.Success;

        }
    }
}
