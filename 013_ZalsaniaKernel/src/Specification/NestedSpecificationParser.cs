/*
 * Builds specifications from XML by sending each named element to the nested parser registered for
 * that name, and plain text to an optional default parser. Registration happens once, in the
 * constructor: AddRange feeds Add, which stores each parser's Parse method in the base class's
 * element-name table.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Zalsania.Kernel.Specification
{
    public class NestedSpecificationParser<T> : AbstractSpecificationParser<T>
    {
        protected ISpecificationParser<T> DefaultSpecificationParser { get; private set; }

        public NestedSpecificationParser(IEnumerable<KeyValuePair<XName, ISpecificationParser<T>>> nestedParsers,
            ISpecificationParser<T> defaultSpecificationParser, XNamespace xNamespace)
            : base(xNamespace)
        {
            DefaultSpecificationParser = defaultSpecificationParser;
            AddRange(nestedParsers);
        }

        protected void Add(XName xName, ISpecificationParser<T> nestedParser)
        {
            // A null parser is skipped silently, so its name stays unregistered.
            if (nestedParser == null)
            {
                return;
            }

            base.Add(xName, new Func<XElement, ISpecification<T>>(nestedParser.Parse));
        }
        
        protected void AddRange(IEnumerable<KeyValuePair<XName, ISpecificationParser<T>>> nestedParsers)
        {
            // A null collection registers nothing rather than throwing.
            if (nestedParsers ==null)
            {
                return;
            }

            foreach (var keyValuePair in nestedParsers)
            {
                Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        protected override T GetValue(string stringValue)
        {
            return default(T);
        }

        protected override ISpecification<T> ParseFromText(XText xText)
        {
            // Without a default parser, text content yields null instead of a specification.
            return DefaultSpecificationParser != null
                ? DefaultSpecificationParser.Parse(xText)
                : null;
        }
    }
}
