/*
 * Parses DayPoint specifications from XML. The constructor registers one handler per element name.
 * Each handler either builds a day specification directly or parses the element as an int
 * specification and maps it onto one DayPoint component through MappedSpecification. Comparison
 * handling comes from the base parser, and GetValue turns element text into a DayPoint for it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;
using Zalsania.Kernel.Time.Recurrence.Specifications;

namespace Zalsania.Kernel.Time.Recurrence
{
    public class DayPointSpecificationParser : ComparableSpecificationParser<DayPoint>
    {
        public DayPointSpecificationParser(XNamespace xNamespace = null) 
            : base(xNamespace)
        {
            // The keys are plain strings, converted implicitly to XName with no namespace.
            AddRange(new Dictionary<XName, Func<XElement, ISpecification<DayPoint>>>
            {
                {"Date", ParseDate},
                {"Year", ParseYear},
                {"Month", ParseMonth},
                {"Day", ParseDay},
                {"DayOfWeek", ParseDayOfWeek},                
                {"DayOfYear", ParseDayOfYear}
            });
        }

        protected ISpecification<DayPoint> ParseDate(XElement xElement)
        {
            // Tries the handlers in order and returns the first non-null result, so text naming a
            // weekday is read as a day of week only when ParseEqual gives null.
            return (ParseEqual(xElement) ?? ParseDayOfWeek(xElement)) ?? ParseAnd(xElement);
        }

        protected ISpecification<DayPoint> ParseDayOfWeek(XElement xElement)
        {
            var stringValue = GetStringValue(xElement);
            if (stringValue == null)
            {
                return null;
            }

            DayOfWeek value;
            // Enum.TryParse ignores case here and also accepts numeric text, so "monday" and "1"
            // both give Monday; any other text yields null.
            return Enum.TryParse(stringValue, true, out value) 
                ? new DayOfWeekSpecification(value) 
                : null;
        }

        protected ISpecification<DayPoint> ParseYear(XElement xElement)
        {
            // The nested int parser receives this element's name and the shared Namespace; a null
            // result from it is passed on as null.
            var nestedParser = new IntSpecificationParser(xElement.Name, Namespace);
            var nestedSpecification = nestedParser.Parse(xElement);

            return nestedSpecification != null
                ? new MappedSpecification<DayPoint, int>(nestedSpecification, dayPoint => dayPoint.Year)
                : null;
        }

        protected ISpecification<DayPoint> ParseMonth(XElement xElement)
        {
            var nestedParser = new IntSpecificationParser(xElement.Name, Namespace);
            var nestedSpecification = nestedParser.Parse(xElement);

            return nestedSpecification != null
                ? new MappedSpecification<DayPoint, int>(nestedSpecification, dayPoint => dayPoint.Month)
                : null;
        }

        protected ISpecification<DayPoint> ParseDay(XElement xElement)
        {
            var nestedParser = new IntSpecificationParser(xElement.Name, Namespace);
            var nestedSpecification = nestedParser.Parse(xElement);

            return nestedSpecification != null
                ? new MappedSpecification<DayPoint, int>(nestedSpecification, dayPoint => dayPoint.Day)
                : null;
        }

        protected ISpecification<DayPoint> ParseDayOfYear(XElement xElement)
        {
            var nestedParser = new IntSpecificationParser(xElement.Name, Namespace);
            var nestedSpecification = nestedParser.Parse(xElement);

            return nestedSpecification != null
                ? new MappedSpecification<DayPoint, int>(nestedSpecification, dayPoint => dayPoint.DayOfYear)
                : null;
        }

        protected override DayPoint GetValue(string stringValue)
        {
            // DateTime.Parse follows the current culture and throws FormatException on text it
            // cannot read.
            return new DayPoint(DateTime.Parse(stringValue));
        }
    }
}
