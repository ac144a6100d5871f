/*
 * Contract for building an ICalculator from a code string.
 */
namespace RenroMex.Crm.Notes.Wpf.Model.Calculator
{
    public interface ICalculatorFactory
    {
        ICalculator CreateFromCode(string code);
    }
}
