using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Фильтра для коллекций, в которой хотя бы один элемент удовлетворяет
    /// переданной контекстной спецификации.
    /// </summary>
    /// <typeparam name="TC">Тип контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента контейнера.</typeparam>
    public class AnyItemMeetSpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly ISpecification<TI> itemSpecification;

        public AnyItemMeetSpecification(ISpecification<TI> itemSpecification)
        {
            this.itemSpecification = itemSpecification;
        }

        public override bool IsSatisfiedBy(TC candidate)
        {
            // An empty or null collection is always false.
            return candidate != null
                   && candidate.Any( item => itemSpecification.IsSatisfiedBy( item ) );
        }
    }
}
