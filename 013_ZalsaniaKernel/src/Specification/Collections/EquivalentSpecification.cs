using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Спецификация, определяющая эквивалентность двух списков. В дополнении к
    /// <see cref="IdenticalSpecification{TC,TI}"/> проверяется, в независимости от
    /// порядка элементов.
    /// </summary>
    /// <typeparam name="TC">Тип проверяемого контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента проверяемого контейнера.</typeparam>
    public class EquivalentSpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly IEnumerable<TI> original;
        public EquivalentSpecification( IEnumerable<TI> original )
        {
            this.original = original;
        }

        public override bool IsSatisfiedBy( TC candidate )
        {
            // Если контейнеры ссылаются на одном и тот же объект, то обязательно
            // вернем истину.
            ISpecification<IEnumerable<TI>> referenceSpecification =
                 CreateEqualSpecification( original );

            // The same reference, or both null, is equivalent before any count is taken.
            if ( referenceSpecification.IsSatisfiedBy( candidate ) ) return true;

            // Проверим на null.
            if ( original == null || candidate == null ) return false;

            // Если количество объектов в контейнерах не совпадает, то 
            // контейнеры не эквивалентны.
            if ( original.Count() != candidate.Count() ) return false;

            // Будем перебирать только копию, чтобы удалять из нее найденные
            // объекты, не трогая проверяемый контейнер.
            List<TI> temp = candidate.ToList();

            // Перебираем все объекты, 
            foreach ( TI origItem in original )
            {
                // Флаг того, что найдено.
                bool flag = false;
                // Строим спецификацию для искомого объекта.
                ISpecification<TI> spec = CreateEqualSpecification( origItem );
                // Перебираем и ищем проверяемый объект.
                foreach ( TI tempItem in temp.Where( spec.IsSatisfiedBy ) ) {
                    // Finding the first match is enough: the copy is changed only after the loop
                    // breaks, so the lazy Where is never resumed.
                    flag = true;
                    // Удаляем найденный объект.
                    temp.Remove( tempItem );
                    // Выходим.
                    break;
                }
                // Если не нашли, то больше нет смысла проверять, выходим.
                if ( flag == false ) return false;
            }

            // The counts are equal and every original item consumed a distinct candidate item, so
            // the multisets match; for example {1,2,2} matches {2,1,2}.
            return true;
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
