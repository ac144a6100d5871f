using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification.Collections
{
    /// <summary>
    /// Спецификация, определяющая, входит ли провереямый список, в указанный.
    /// </summary>
    /// <typeparam name="TC">Тип проверяемого контейнера.</typeparam>
    /// <typeparam name="TI">Тип элемента проверяемого контейнера.</typeparam>
    public class ContainedSpecification<TC, TI> : AbstractSpecification<TC>
        where TC : class, IEnumerable<TI>
    {
        private readonly IEnumerable<TI> original;
        public ContainedSpecification( IEnumerable<TI> original )
        {
            this.original = original;
        }

        public override bool IsSatisfiedBy( TC candidate )
        {
            // Если контейнеры ссылаются на одном и тот же объект, то обязательно
            // вернем истину.
            ISpecification<IEnumerable<TI>> referenceSpecification =
                CreateEqualSpecification( original );

            // The same reference, or both null, counts as containment.
            if ( referenceSpecification.IsSatisfiedBy( candidate ) ) return true;

            // Проверим на null.
            if ( original == null || candidate == null ) return false;

            // Будем перебирать только копию. А то избавляемся, чтобы избежать
            // разных ситуаций. Например чтобы не разбирали дедовски удалять и
            // вставлять отфильтрованные объекты.
            List<TI> temp = original.ToList();

            // Перебираем все объекты проверяемого контейнера, 
            foreach ( TI candItem in candidate )
            {
                // Флаг того, что найдено.
                bool flag = false;
                // Строим спецификацию для искомого объекта.
                ISpecification<TI> spec = CreateEqualSpecification( candItem );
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

            // An empty candidate is always contained in any non-null original.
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
