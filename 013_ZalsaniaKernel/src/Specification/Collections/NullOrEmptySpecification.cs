using System.Collections.Generic;
using Zalsania.Kernel.Specification.Comparison;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Спецификация, проверяющая что объект равен null или пуст.
    /// </summary>
    /// <typeparam name="TC">Тип проверяемого контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента проверяемого контейнера.</typeparam>
    public class NullOrEmptySpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly ISpecification<TC> specification;
        public NullOrEmptySpecification()
        {
            // Null is checked first, so EmptySpecification never sees a null.
            specification = new NullSpecification<TC>().Or(
                new EmptySpecification<TC, TI>());
        }

        public override bool IsSatisfiedBy( TC candidate )
        {
            return specification.IsSatisfiedBy( candidate );
        }
    }
}
