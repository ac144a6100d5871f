using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Фильтра для коллекций, в которой все элементы обязательно удовлетворяют
    /// переданной контекстной спецификации.
    /// </summary>
    /// <typeparam name="TC">Тип контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента контейнера.</typeparam>
    public class AllItemsMeetSpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly ISpecification<TI> itemSpecification;

        public AllItemsMeetSpecification(ISpecification<TI> itemSpecification)
        {
            this.itemSpecification = itemSpecification;
        }

        public override bool IsSatisfiedBy(TC candidate)
        {
            // An empty collection is rejected on purpose, so All is never vacuously true here; a
            // null collection is also false.
            return candidate != null
                   && candidate.Any() // Обязательно, т.к. all вернет true для всех пустых коллекций.
                   && candidate.All(item => itemSpecification.IsSatisfiedBy(item));
        }
    }
}
