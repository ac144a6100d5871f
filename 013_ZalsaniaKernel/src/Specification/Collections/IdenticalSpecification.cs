using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Спецификация, определяющая идентичность двух списков.
    /// </summary>
    /// <typeparam name="TC">Тип проверяемого контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента проверяемого контейнера.</typeparam>
    public class IdenticalSpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly IEnumerable<TI> original;
        public IdenticalSpecification( IEnumerable<TI> original )
        {
            this.original = original;
        }

        public override bool IsSatisfiedBy( TC candidate )
        {
            // Если контейнеры ссылаются на одном и тот же объект, то обязательно
            // вернем истину.
            ISpecification<IEnumerable<TI>> referenceSpecification =
                 CreateEqualSpecification( original );

            // The same reference, or both null, is identical.
            if ( referenceSpecification.IsSatisfiedBy( candidate ) ) return true;

            // Проверим на null.
            if ( original == null || candidate == null ) return false;

            // Если количество объектов в контейнерах не совпадает, то 
            // контейнеры не идентичны.
            if ( original.Count() != candidate.Count() ) return false;

            // Копируем проверяемый контейнер в список.
            List<TI> candidateList = candidate.ToList();

            // Отбираем те, что не совпадают.
            return !original.Where( ( t, i ) => !CreateEqualSpecification( t )
                 .IsSatisfiedBy( candidateList[i] ) ).Any();
        }

        /// <summary>
        /// Позволяет создать спецификацию для элемента.
        /// </summary>
        /// <param name="item">Элемент, для которого нужно создать спецификацию.</param>
        protected virtual ISpecification<T> CreateEqualSpecification<T>( T item )
        {
            return new Comparison.EqualSpecification<T>(item);
        }
    }
}
