using System.Collections.Generic;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Спецификация, проверяющая что объект не равен null и не пуст.
    /// </summary>
    /// <typeparam name="TC">Тип проверяемого контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента проверяемого контейнера.</typeparam>
    public class NotNullOrEmptySpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly ISpecification<TC> specification;
        public NotNullOrEmptySpecification()
        {
            // A null collection fails, as does an empty one.
            specification = new NullOrEmptySpecification<TC, TI>().Not();
        }

        public override bool IsSatisfiedBy( TC candidate )
        {
            return specification.IsSatisfiedBy( candidate );
        }
    }
}
