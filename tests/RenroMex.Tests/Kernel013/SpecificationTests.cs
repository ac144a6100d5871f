/*
 * Composes integer and string rules from and, or and not, parses them from XML, and checks
 * comparison and list rules against small fixed inputs. Most tests apply a rule to the numbers 0
 * to 12 and compare the matches with a list traced by hand. The XML tests expect a parser to
 * return null, not throw, for markup it cannot read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Specification.Collections;
using Zalsania.Kernel.Specification.Comparison;

namespace RenroMex.Tests.Kernel013
{
    public class SpecificationTests
    {
        /// <summary>
        /// The specification is passed straight to Where, so it converts to a predicate; Range(0,
        /// 13) gives 0 through 12.
        /// </summary>
        private static int[] Matching(ISpecification<int> specification)
        {
            return Enumerable.Range(0, 13).Where(specification).ToArray();
        }

        [Fact]
        public void ComposedRulesSelectTheirItems()
        {
            // Traced over 0 to 12: even and more than 2 and at most 10 gives 4, 6, 8, 10; or equal
            // to 1 adds 1; and not 6 drops 6, leaving 1, 4, 8, 10.
            var even = new LambdaSpecification<int>(i => i % 2 == 0);
            var between = new MoreSpecification<int>(2).And(new LessOrEqualSpecification<int>(10));
            var rule = even.And(between).Or(new EqualSpecification<int>(1)).And(new NotEqualSpecification<int>(6));

            Assert.Equal(new[] {1, 4, 8, 10}, Matching(rule));
            // Not inverts the four matches, so 13 - 4 = 9 numbers remain.
            Assert.Equal(9, Enumerable.Range(0, 13).Count(rule.Not()));
            Assert.True(Enumerable.Range(0, 13).Any(new MoreOrEqualSpecification<int>(12)));
        }

        [Fact]
        public void IntRulesParsedFromXmlSelectTheirItems()
        {
            // The bound can be the element's text or a Value attribute, and the rules inside one
            // Int element must all hold. Here greater than 3 and less than 6 gives 4 and 5, the
            // bare text 1 matches only 1, and not at most 10 gives 11 and 12.
            const string xml = "<Or><Int><Greater>3</Greater><Less Value='6'/></Int>1<Not><Int><LessOrEqual>10</LessOrEqual></Int></Not></Or>";

            Assert.Equal(new[] {1, 4, 5, 11, 12}, Matching(new IntSpecificationParser().Parse(xml)));
        }

        [Fact]
        public void StringRulesUseCallerHandlersThenEqualityThenAnd()
        {
            // A caller handler is used for StartsWith; Name, which has no handler, is an equality
            // test, and the two rules under Any must both hold.
            var parser = new StringSpecificationParser(new Dictionary<XName, Func<XElement, ISpecification<string>>>
            {
                {"StartsWith", e => new LambdaSpecification<string>(s => s.StartsWith(e.Value, StringComparison.Ordinal))}
            });
            var specification = parser.Parse("<Or><StartsWith>ab</StartsWith><Name>exact</Name><Any><Greater>x</Greater><Less>z</Less></Any></Or>");

            // "Abc" fails the ordinal StartsWith, "exact " fails equality because of its trailing
            // space, and only "y" is strictly between "x" and "z".
            var words = new[] {"abc", "Abc", "exact", "exact ", "y", "x"};
            Assert.Equal(new[] {"abc", "exact", "y"}, words.Where(specification));
        }

        [Fact]
        public void NestedParsersAreChosenByElementName()
        {
            // Small elements go to their own parser, an element mapped to null adds no rule, and
            // all other elements go to the default parser; every element must be in the urn:rules
            // namespace.
            var parser = new NestedSpecificationParser<int>(
                new Dictionary<XName, ISpecificationParser<int>>
                {
                    {"Small", new IntSpecificationParser("Small", "urn:rules")},
                    {"Skipped", null}
                },
                new IntSpecificationParser(), "urn:rules");

            var specification = parser.Parse(
                "<Or xmlns='urn:rules'><Small><Less>2</Less></Small>7<Skipped>9</Skipped><Greater>11</Greater></Or>");

            // Small gives 0 and 1, the bare text gives 7, and the skipped 9 is not matched.
            Assert.Equal(new[] {0, 1, 7}, Matching(specification));
            // Without the namespace the same markup gives null.
            Assert.Null(parser.Parse("<Or><Small>3</Small></Or>"));
        }

        [Theory]
        [InlineData("<Int>x</Int>")]
        [InlineData("<Int><Less/></Int>")]
        [InlineData("<Int>1</Int")]
        [InlineData("<Unknown>1</Unknown>")]
        [InlineData("<And/>")]
        public void UnreadableRulesGiveNull(string xml)
        {
            // In turn: text that is no number, a bound with no value, XML with no closing bracket,
            // an element no rule knows, and an And with no children.
            Assert.Null(new IntSpecificationParser().Parse(xml));
        }

        [Fact]
        public void ComparisonRulesRejectNullAndCompareByOrder()
        {
            // Comparison rules reject a null bound, a null candidate, and a null rule passed to
            // And.
            Assert.Throws<ArgumentNullException>(() => new LessSpecification<string>(null));
            Assert.Throws<ArgumentNullException>(() => new MoreSpecification<string>("a").IsSatisfiedBy(null));
            Assert.Throws<ArgumentNullException>(() => new EqualSpecification<int>(1).And(null));

            // Equality rules, unlike the ordering rules, accept null: null equals only null.
            Assert.True(new EqualSpecification<string>(null).IsSatisfiedBy(null));
            Assert.False(new EqualSpecification<string>("a").IsSatisfiedBy(null));
            Assert.True(new NotEqualSpecification<string>("a").IsSatisfiedBy(null));
            // Equality of a comparable that is not equatable goes through CompareTo.
            Assert.True(new EqualSpecification<Order>(new Order(3)).IsSatisfiedBy(new Order(3)));
            Assert.False(new EqualSpecification<Order>(new Order(3)).IsSatisfiedBy(new Order(4)));
        }

        [Theory]
        [InlineData("all", "2,4", true)]
        [InlineData("all", "2,3", false)]
        [InlineData("all", "", false)]
        [InlineData("any", "1,3,4", true)]
        [InlineData("any", "", false)]
        [InlineData("contained", "3,1", true)]
        [InlineData("contained", "1,1", false)]
        [InlineData("equivalent", "3,2,1", true)]
        [InlineData("equivalent", "1,2", false)]
        [InlineData("identical", "1,2,3", true)]
        [InlineData("identical", "3,2,1", false)]
        [InlineData("includes", "4,3,2,1", true)]
        [InlineData("includes", "1,2,4", false)]
        [InlineData("empty", "", true)]
        [InlineData("null or empty", null, true)]
        [InlineData("not null or empty", "1", true)]
        [InlineData("not null or empty", null, false)]
        public void CollectionRulesCompareWithTheOriginalList(string rule, string items, bool expected)
        {
            // Each list rule below compares the parsed list with 1, 2, 3 or tests its items for
            // evenness.
            var original = new List<int> {1, 2, 3};
            var even = new LambdaSpecification<int>(i => i % 2 == 0);
            var candidates = new Dictionary<string, ISpecification<IList<int>>>
            {
                {"all", new AllItemsMeetSpecification<IList<int>, int>(even)},
                {"any", new AnyItemMeetSpecification<IList<int>, int>(even)},
                {"contained", new ContainedSpecification<IList<int>, int>(original)},
                {"equivalent", new EquivalentSpecification<IList<int>, int>(original)},
                {"identical", new IdenticalSpecification<IList<int>, int>(original)},
                {"includes", new IncludesSpecification<IList<int>, int>(original)},
                {"empty", new EmptySpecification<IList<int>, int>()},
                {"null or empty", new NullOrEmptySpecification<IList<int>, int>()},
                {"not null or empty", new NotNullOrEmptySpecification<IList<int>, int>()}
            };
            // A null items string gives a null list rather than an empty one, so the null-or-empty
            // rules get both cases.
            var list = items == null
                ? null
                : items.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

            Assert.Equal(expected, candidates[rule].IsSatisfiedBy(list));
        }

        /// <summary>
        /// Comparable but not equatable, so an equality rule must compare through CompareTo.
        /// </summary>
        private class Order : IComparable<Order>
        {
            private readonly int value;

            public Order(int value)
            {
                this.value = value;
            }

            public int CompareTo(Order other)
            {
                return value.CompareTo(other.value);
            }
        }
    }
}
