using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Спецификация, определяющая, включает ли проверяемый список указанный.
    /// </summary>
    /// <typeparam name="TC">Тип проверяемого контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента проверяемого контейнера.</typeparam>
    public class IncludesSpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly IEnumerable<TI> original;
        public IncludesSpecification( IEnumerable<TI> original )
        {
            this.original = original;
        }

        public override bool IsSatisfiedBy( TC candidate )
        {
            // Если контейнеры ссылаются на одном и тот же объект, то обязательно
            // вернем истину.
            ISpecification<IEnumerable<TI>> referenceSpecification =
                CreateEqualSpecification( original );

            // The same reference, or both null, counts as inclusion; this runs before the null
            // check on purpose.
            if ( referenceSpecification.IsSatisfiedBy( candidate ) ) return true;

            // Проверим на null.
            if ( original == null || candidate == null ) return false;

            // Будем перебирать только копию. А то избавляемся, чтобы избежать
            // разных ситуаций. Например чтобы не разбирали дедовски удалять и
            // вставлять отфильтрованные объекты.
            List<TI> temp = candidate.ToList();

            // Перебираем все объекты исходного контейнера, 
            // который, как мы предпологаем, поглощает просверяемый.
            foreach ( TI origItem in original )
            {
                // Флаг того, что найдено.
                bool flag = false;
                // Строим спецификацию для искомого объекта.
                ISpecification<TI> spec = CreateEqualSpecification( origItem );
                // Перебираем и ищем проверяемый объект.
                foreach ( TI tempItem in temp ) {
                    // Если проверяемый объект подходит под спецификацию,
                    if ( spec.IsSatisfiedBy( tempItem ) ) {
                        // то возводим флаг в true,
                        flag = true;
                        // удаляем найденный объект,
                        temp.Remove( tempItem );
                        // и выходим из цикла.
                        break;
                    }
                }
                // Если не нашли, то больше нет смысла проверять, выходим.
                if ( flag == false ) return false;
            }

            // Every original item was matched, so an empty original is always included in any
            // non-null candidate.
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
