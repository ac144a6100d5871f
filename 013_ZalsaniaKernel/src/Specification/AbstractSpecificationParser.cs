using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Specification
{
    /// <summary>
    /// Базовый класс для построения парсеров спецификаций.
    /// <para>Парсеры создают спецификации по элементам, и считывают данные 
    /// из атрибутов Value или текстовых дочерних элементов.</para>
    /// <para>Создавать свой парсер нужно через наследование от этого
    /// класса. В большинстве случаев будет удобно наследовать не от 
    /// <see cref="AbstractSpecificationParser{T}"/>, а от 
    /// <see cref="ComparableSpecificationParser{T}"/>.</para>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractSpecificationParser<T> : ISpecificationParser<T>
    {
        /// <summary>
        /// Пространство имен для элементов.
        /// </summary>
        protected XNamespace Namespace { get; set; }

        /// <summary>
        /// Конструктор. <see cref="Namespace"/>.
        /// </summary>
        /// <param name="xNamespace">Пространство имен для элементов.</param>
        protected AbstractSpecificationParser(XNamespace xNamespace) {
            // По умолчанию пустое пространство имен.
            Namespace = xNamespace ?? XNamespace.None;
            // Добалвяем базовые типы элементов, распознаваемые этим парсером
            // для создания спецификаций.
            ElementParsers = new Dictionary<XName, Func<XElement, ISpecification<T>>>();
            // The four composite names are added through Add, so they pick up the parser's
            // namespace just like entries registered later.
            AddRange( new Dictionary<XName, Func<XElement, ISpecification<T>>> {
                { "And", ParseAnd },
                { "Or", ParseOr },
                { "Not", ParseNot },
                { "Equal", ParseEqual }
            } );
        }
        /// <summary>
        /// Словарь парсеров элементов по именам.
        /// </summary>
        private IDictionary<XName, Func<XElement, ISpecification<T>>> ElementParsers { get; set; }

        /// <summary>
        /// Возвращает функцию-парсер по имени элемента (или <c>null</c>, если не
        /// найдено).
        /// </summary>
        /// <param name="xName">Имя элемента.</param>
        private Func<XElement, ISpecification<T>> GetElementParser(XName xName)
        {
            // An unknown name yields null instead of throwing, and ParseFromElement relies on that
            // to skip unknown elements.
            return ElementParsers.SafeGetValue( xName );
        }

        /// <summary>
        /// Удаляет парсер по имени элемента, если парсер с таким именем добавлен
        /// к этому парсеру через <see cref="Add"/> или <see cref="AddRange"/>.
        /// </summary>
        /// <param name="xName">Имя элемента.</param>
        protected void Remove( XName xName )
        {
            // Заменяем пространство имен.
            xName = GetLocalizedName( xName );

            // Если не указано имя, игнорируем.
            if ( xName == null ) return;

            // Пробуем удалить парсер.
            ElementParsers.Remove( xName );
        }

        /// <summary>
        /// Возвращает имя элемента с тем же именем, но в пространстве имен,
        /// указанном т.Namespace.
        /// <para>Чтобы определить пространство имен явно можно указать его в начале
        /// имени элемента: "{NamespaceString}ElementName". NamespaceString - это
        /// строковое представление пространства имен.</para>
        /// <para>Строковое представление можно получить из XNamespace:
        /// XNamespace namespaceObject = myPackage["namespaceName"]; //получим объект пространства имен
        /// string namespaceRepresentation = namespaceObject.NamespaceName; // получим строковое отображение</para>
        /// </summary>
        /// <param name="xName">Имя элемента.</param>
        protected XName GetLocalizedName( XName xName )
        {
            // Если не указано имя или не указано пространство имен parser'а или
            // явно указанное имя в пространстве имен отличном от XNamespace.None,
            if ( xName == null || 
                 Namespace == XNamespace.None || 
                 xName.Namespace != XNamespace.None )
                // то отдаем явно указанное имя.
                return xName;

            // Если все условия попадают в false, то заменяем пространство имен.
            return Namespace + xName.LocalName;
        }

        /// <summary>
        /// Добавляет парсер по имени элемента.
        /// </summary>
        /// <param name="xName">Имя элемента.</param>
        /// <param name="elementParser">
        /// Парсер элемента. <paramref name="elementParser"/> не может быть равен 
        /// <c>null</c>.</param>
        protected void Add( XName xName, Func<XElement, ISpecification<T>> elementParser )
        {
            // Если не указан парсер, то не добавляем.
            if ( elementParser == null ) return;
            // Заменяем пространство имен.
            xName = GetLocalizedName( xName );
            
            // The indexer overwrites an existing entry, so a subclass that registers an existing
            // name replaces the base parser for it.
            ElementParsers[xName] = elementParser;
        }

        /// <summary>
        /// Добавляет парсеры по имени элемента.
        /// </summary>
        /// <param name="elementParsers">
        /// Словарь парсеров в учение "Имя элемента - Парсер (не равный <c>null</c>)".
        /// Не может быть <c>null</c>.</param>
        protected void AddRange( IEnumerable<KeyValuePair<XName, Func<XElement, ISpecification<T>>>> elementParsers )
        {
            // A null collection is ignored, matching Add, which ignores a null parser.
            if ( elementParsers == null ) return;
            foreach ( KeyValuePair<XName, Func<XElement, ISpecification<T>>> et in elementParsers )
            {
                Add( et.Key, et.Value );
            }
        }

        #region Composite Specifications

        // ⇓ ParseNot
        /// <summary>
        /// Парсинг элемента с именем Not. Создает отрицание спецификаций, указанных
        /// в дочерних элементах, обернутые в композитную спецификацию.
        /// </summary>
        /// <param name="xElement">Элемент для распознавания.</param>
        protected ISpecification<T> ParseNot( XElement xElement )
        {
            // Создаем спецификацию всех дочерних элементов.
            IList<ISpecification<T>> list = ParseSubSpecifications( xElement );
            // Если нет спецификаций, возвращаем null.
            if ( !list.Any() ) return null;

            // Начинаем от всегда истинной спецификации и добавляем к "И" дочерние
            // спецификации (предварительно инвертировав дочернюю спецификацию).
            return list.Aggregate<ISpecification<T>, ISpecification<T>>(
                new AlwaysTrueSpecification<T>(), 
                ( res, cand ) => res.And( cand.Not() )
            );
        }

        // ⇓ ParseAnd
        /// <summary>
        /// Парсинг элемента с именем And. Создает логическое "И" спецификаций, указанных
        /// в дочерних элементах, обернутых в композитную спецификацию.
        /// </summary>
        /// <param name="xElement">Элемент для распознавания.</param>
        protected ISpecification<T> ParseAnd( XElement xElement )
        {
            // Создаем спецификацию всех дочерних элементов.
            IList<ISpecification<T>> list = ParseSubSpecifications( xElement );
            // Если нет спецификаций, возвращаем null.
            if ( !list.Any() ) return null;

            // Начинаем от всегда истинной спецификации и добавляем к "И" дочерние
            // спецификации.
            return list.Aggregate<ISpecification<T>, ISpecification<T>>(
                new AlwaysTrueSpecification<T>(), 
                ( res, cand ) => res.And( cand )
            );
        }

        // ⇓ ParseOr
        /// <summary>
        /// Парсинг элемента с именем Or. Создает логическое "ИЛИ" спецификаций, указанных
        /// в дочерних элементах, обернутых в композитную спецификацию.
        /// </summary>
        /// <param name="xElement">Элемент для распознавания.</param>
        protected ISpecification<T> ParseOr( XElement xElement )
        {
            // Создаем спецификацию всех дочерних элементов.
            IList<ISpecification<T>> list = ParseSubSpecifications( xElement );
            // Если нет спецификаций, возвращаем null.
            if ( !list.Any() ) return null;

            // Начинаем от всегда ложной спецификации и добавляем к "ИЛИ" дочерние
            // спецификации.
            return list.Aggregate<ISpecification<T>, ISpecification<T>>(
                new AlwaysFalseSpecification<T>(),
                ( res, cand ) => res.Or( cand )
            );
        }

        // ⇓ ParseEqual
        /// <summary>
        /// Парсинг элемента с именем Equal. Создает спецификацию сравнения
        /// с указанным значением. Значение должно быть типа T.
        /// </summary>
        /// <param name="xElement">Элемент для распознавания.</param>
        protected ISpecification<T> ParseEqual( XElement xElement )
        {
            // Спецификация равенства.
            return ParseSingleValueSpecification(
                xElement, 
                value => new Comparison.EqualSpecification<T>( value )
            );
        }

        /// <summary>
        /// Возвращает строку со значением из атрибута Value или из текстового элемента.
        /// <para>Если значение находится в атрибуте, то приоритет будет у атрибута.</para>
        /// </summary>
        /// <param name="xelement">Элемент-источник.</param>
        protected string GetStringValue( XElement xelement )
        {
            // Пробуем извлечь атрибут Value.
            XAttribute xAttribute = xelement.Attribute( "Value" );
            // Проверяем атрибут.
            if ( xAttribute != null && !String.IsNullOrEmpty( xAttribute.Value ) )
                return xAttribute.Value;

            // Пробуем извлечь значение из дочернего узла.
            List<XNode> childNodes = xelement.Nodes().ToList();

            // В качестве схемы выбрано, что в этом объекте только текстовое содержимое.
            if ( childNodes.Count != 1 ) return null;
            // Пробуем конвертировать и получить значение.
            XText xText = childNodes[0] as XText;
            // Mixed content, several nodes or a lone child element all give null, so only a single
            // text node counts as a value.
            return xText == null ? null : xText.Value;
        }
        /// <summary>
        /// Создает спецификацию с одним параметром типа T.
        /// </summary>
        /// <param name="xElement">
        /// Элемент, из которого извлекается значение (сначала из атрибута Value, если не 
        /// получилось, то из дочернего текстового элемента).
        /// </param>
        /// <param name="specificationFactory">
        /// Фабрика спецификации, принимающий одно значение типа T.
        /// </param>
        protected ISpecification<T> ParseSingleValueSpecification( 
            XElement xElement, 
            Func<T, ISpecification<T>> specificationFactory )
        {
            // Извлекаем строковое значение элемента.
            string stringValue = GetStringValue( xElement );
            // Проверяем выполнение условий.
            if ( stringValue == null ) return null;

            // Получаем значение для разбора.
            try {
                // Every exception from GetValue or the factory is swallowed, so invalid text
                // simply produces no specification.
                T value = GetValue( stringValue );

                // Создаем спецификацию.
                return specificationFactory( value );
            }
            catch {
                // Если не получилось создать значение, то спецификации нет.
                return null;
            }

        }
        #endregion

        #region Parse Methods
        /// <summary>
        /// Парсинг XML-строки.
        /// </summary>
        /// <param name="xmlString">Строка для разбора.</param>
        public ISpecification<T> Parse( string xmlString )
        {
            // Malformed XML, and any exception thrown while parsing, turn into a null result
            // instead of propagating.
            try {
                // Конвертируем строку в XML-элемент.
                XElement xelement = XElement.Parse( xmlString );
                
                // Разбираем.
                return Parse( xelement );
            } 
            catch {
                // Если проблемы с преобразованием, то отбрасываем строку.
                return null;
            }
        }
        /// <summary>
        /// Парсинг узла (элемента или текста).
        /// </summary>
        /// <param name="xNode">Ьазбираемый узел.</param>
        public ISpecification<T> Parse( XNode xNode )
        {
            // Если узел null, то не разбираем.
            if ( xNode == null ) return null;

            // Если текст, то парсим текст.
            XText xText = xNode as XText;
            // Bare text inside a composite element is read as an equality check against the parsed
            // value.
            if ( xText != null ) return ParseFromText( xText );

            // Извлекаем спецификацию из элемента.
            XElement xElement = xNode as XElement;
            // Comments, processing instructions and other node kinds produce null and are dropped
            // by the caller.
            return xElement != null ? ParseFromElement( xElement ) : null;
        }

        /// <summary>
        /// Парсинг элемента.
        /// </summary>
        /// <param name="xElement">Для разбора.</param>
        protected virtual ISpecification<T> ParseFromElement( XElement xElement )
        {
            // Берем парсер по имени элемента.
            Func<XElement, ISpecification<T>> elementParser = GetElementParser( xElement.Name );

            // Если нет парсера, то не разбираем.
            return elementParser == null ? null : elementParser( xElement ); 
        }

        /// <summary>
        /// Извлекает для всех дочерних элементов узла спецификации и возвращает
        /// их список.
        /// </summary>
        /// <param name="xElement">Узел, дочерние элементы которого разбираются на спецификации.</param>
        protected IList<ISpecification<T>> ParseSubSpecifications( XElement xElement )
        {
            // Null results are filtered out, so unparsable children drop out silently; for
            // example, And over children 5 and x gives just Equal 5.
            return xElement.Nodes()
                .Select( Parse )
                .Where( it => !ReferenceEquals( it, null ) )
                .ToList();
        }

        /// <summary>
        /// Парсинг текста.
        /// </summary>
        /// <param name="xText">Текстовый элемент для разбора.</param>
        protected virtual ISpecification<T> ParseFromText( XText xText )
        {
            // Берем значение.
            string value = xText.Value;
            // Если нет значения, то и разбирать нечего.
            if ( value == null ) return null;
            // Читаем значение.
            try {
                // For int, whitespace-only text between elements fails to parse here and is
                // dropped instead of becoming a rule.
                T t = GetValue( value );
                return new Comparison.EqualSpecification<T>( t );
            }
            catch {
                // Ошибка, значит спецификации нет.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Парсинг строкового представления в заданный тип.
        /// </summary>
        /// <param name="stringValue">Исходное значение.</param>
        protected abstract T GetValue( string stringValue );
    }    
}
