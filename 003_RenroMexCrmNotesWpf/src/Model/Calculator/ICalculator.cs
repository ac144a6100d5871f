/*
 * Contract for a calculation that turns an object input into a result and lists string
 * dependencies.
 */
using System.Collections.Generic;

namespace RenroMex.Crm.Notes.Wpf.Model.Calculator
{
    public interface ICalculator
    {
        IList<string> Dependencies { get; }

        object Calculate(object input);
    }
}
