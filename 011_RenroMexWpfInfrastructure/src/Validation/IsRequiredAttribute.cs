/*
 * Required check whose message is the property name followed directly by a localized text from
 * ApplicationState. No space is inserted, so the stored text must supply one.
 */
using System.ComponentModel.DataAnnotations;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Wpf.Infrastructure.Validation
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class IsRequiredAttribute : RequiredAttribute
    {
        ApplicationState ApplicationState { get { return ApplicationState.Instance; } }
        public override string FormatErrorMessage(string name)
        {

            return string.Format("{0}{1}", name, ApplicationState.FindContent("RenroMex.Global.RequiredFieldErrorMessage"));
        }
    }
}
