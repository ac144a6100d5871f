/*
 * Parses string specifications from XML, using element handlers supplied by the caller and taking
 * values from the text unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Zalsania.Kernel.Specification
{
    public class StringSpecificationParser : ComparableSpecificationParser<string>
    {
        public StringSpecificationParser(
            IEnumerable<KeyValuePair<XName, Func<XElement, ISpecification<string>>>> elementParsers,
            XNamespace xNamespace = null) : base(xNamespace)
        {
            AddRange(elementParsers);
        }

        protected override ISpecification<string> ParseFromElement(XElement xElement)
        {
            // Each parser is tried in turn and the first non-null result wins; null from all three
            // means the element was not recognised.
            return base.ParseFromElement(xElement) ??
                   ParseEqual(xElement) ??
                   ParseAnd(xElement);
        }

        protected override string GetValue(string stringValue)
        {
            return stringValue;
        }
    }
}
