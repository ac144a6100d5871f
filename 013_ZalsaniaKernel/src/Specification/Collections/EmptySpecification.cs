using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Спецификация, которая определяет, пуст ли проверяемый список.
    /// </summary>
    /// <typeparam name="TC">Тип проверяемого контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента проверяемого контейнера.</typeparam>
    public class EmptySpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        public override bool IsSatisfiedBy( TC candidate )
        {
            // A null collection is not empty here; NullOrEmptySpecification covers that case.
            return candidate != null && !candidate.Any();
        }
    }
}
