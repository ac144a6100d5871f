/*
 * Extends the base XML specification parser, which already recognises And, Or, Not and Equal, with
 * four ordering elements for types that implement IComparable<T>. Each handler reads one value
 * through ParseSingleValueSpecification, which takes the Value attribute or a single text child
 * and converts it with the subclass's GetValue. It yields null when the value is missing or the
 * conversion throws. For example, <Less Value="10"/> becomes a LessSpecification of 10, which 3
 * satisfies.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Specification
{
    /// <summary>
    /// Базовый парсер спецификаций для типов значений, реализующих IComparable{T}.
    /// <para>Создает спецификации с элементами: Less, LessOrEqual, Greater, 
    /// GreaterOrEqual.</para>
    /// </summary>
    /// <typeparam name="T">Тип значений, хранимых в получаемых спецификациях.</typeparam>
    public abstract class ComparableSpecificationParser<T> : AbstractSpecificationParser<T>
        where T : IComparable<T>
    {
        protected ComparableSpecificationParser( XNamespace xNamespace = null ) 
            : base( xNamespace ) {
            // This runs after the base constructor, so these names go through the same namespace
            // localisation. Add overwrites an existing name, so a later Add of "Less" replaces
            // this handler.
            AddRange( new Dictionary<XName, Func<XElement, ISpecification<T>>> { 
                { "Less", ParseLess },
                { "LessOrEqual", ParseLessOrEqual },
                { "Greater", ParseMore },
                { "GreaterOrEqual", ParseMoreOrEqual }
            } );
        }

        protected ISpecification<T> ParseLess( XElement xElement )
        {
            return ParseSingleValueSpecification( xElement,
                value => new Comparison.LessSpecification<T>( value ) );
        }

        protected ISpecification<T> ParseLessOrEqual( XElement xElement )
        {
            return ParseSingleValueSpecification( xElement,
                value => new Comparison.LessOrEqualSpecification<T>( value ) );
        }

        protected ISpecification<T> ParseMore( XElement xElement )
        {
            return ParseSingleValueSpecification( xElement,
                value => new Comparison.MoreSpecification<T>( value ) );
        }

        protected ISpecification<T> ParseMoreOrEqual( XElement xElement )
        {
            return ParseSingleValueSpecification( xElement,
                value => new Comparison.MoreOrEqualSpecification<T>( value ) );
        }
    }
}
