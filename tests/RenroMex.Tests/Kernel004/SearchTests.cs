/*
 * Tests search criteria handling: splitting criteria by record prefix, turning criteria items into
 * SQL conditions, combining expressions, fuzzy word-start matching and the criteria manager. The
 * Item and Criteria helpers build an Account criteria object. SearchCriteriaSplitter gives one
 * criteria per record name. SearchExpression and SearchExpressionBuilder render condition text.
 * SearchCriteriaManager passes calls to the repository from its factory and to an optional
 * temporary storage, both stubbed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Kernel.Repositories;
using RenroMex.Kernel.Search;
using RenroMex.Kernel.Services;
using RenroMex.Kernel.Storage;
using Xunit;

namespace RenroMex.Tests.Kernel004
{
    public class SearchTests
    {
        /// <summary>
        /// Builds one criteria item. The type defaults to null, which leaves the value uncast in
        /// the SQL.
        /// </summary>
        static SearchCriteriaItem Item(string key, string operation, string value, string type = null)
        {
            return new SearchCriteriaItem { PropertyKey = key, Operation = operation, Value = value, Type = type };
        }

        static SearchCriteria Criteria(params SearchCriteriaItem[] items)
        {
            return new SearchCriteria { EntityName = "Account", CriteriaItems = items.ToList() };
        }

        [Fact]
        public void SplitterGroupsItemsByRecordPrefixAndDropsUnknownPrefixes()
        {
            // Items with a known prefix go to that record, items without a dot go to the default
            // key, and the Other prefix is not in the known list, so its item is dropped.
            var criteria = Criteria(Item("Name", "=", "a", "nvarchar"), Item("Contact.City", "=", "b", "nvarchar"), Item("Other.X", "=", "c"));
            criteria.SearchResultLimit = 7;

            // With false as the last argument, moved items lose their Type, as the Null check
            // below shows. The default entry keeps the entity name Account, prefixed entries take
            // the prefix as their entity name, and the result limit of 7 is copied to each.
            var split = new SearchCriteriaSplitter(new List<string> { "Contact" }, "Main", false).Split(criteria);

            Assert.Equal(new[] { "Contact", "Main" }, split.Keys.OrderBy(k => k));
            Assert.Equal("Account", split["Main"].EntityName);
            Assert.Equal("Contact", split["Contact"].EntityName);
            Assert.Equal(7, split["Contact"].SearchResultLimit);
            var contactItem = Assert.Single(split["Contact"].CriteriaItems);
            Assert.Equal("City", contactItem.PropertyKey);
            Assert.Null(contactItem.Type);
            Assert.Equal("Name", Assert.Single(split["Main"].CriteriaItems).PropertyKey);
        }

        [Fact]
        public void SplitterKeepsTypesWhenAskedAndGivesEmptyDefaultEntry()
        {
            // With a null list of known prefixes every prefixed item is dropped, yet the default
            // entry still exists with no items.
            var split = new SearchCriteriaSplitter(null, "Main", true).Split(Criteria(Item("Contact.City", "=", "b", "int")));
            Assert.Empty(split["Main"].CriteriaItems);
            Assert.False(split.ContainsKey("Contact"));

            // A doubled dot still yields the record Contact, and with true the item keeps its int
            // type.
            split = new SearchCriteriaSplitter(new[] { "Contact" }, "Main", true).Split(Criteria(Item("Contact..City", "=", "b", "int")));
            Assert.Equal("int", split["Contact"].CriteriaItems.Single().Type);
        }

        [Fact]
        public void ExpressionFromCriteriaWritesEscapedSqlCondition()
        {
            // Contains trims the value, doubles the single quote, escapes % and _ with a backslash
            // and declares ESCAPE. Items are joined with AND, and SqlCondition starts with WHERE.
            var expression = new SearchExpression(Criteria(Item("Name", "contains", " O'Br%_ "), Item("Age", ">", "5")));

            Assert.Equal(@"WHERE [Name] LIKE '%'+ 'O''Br\%\_' +'%' ESCAPE '\'  AND [Age] >  '5'", expression.SqlCondition);
            Assert.Equal("Account", expression.EntityName);
        }

        /// <summary>
        /// Each row gives the operation, value, type and expected text. A ♣ separates alternatives
        /// joined by OR. A range splits on '|' and leaves out a missing bound. {empty} matches null
        /// or zero length. The value Ä gets the N prefix for a Unicode literal. A known type wraps
        /// both sides in CAST, an unknown type is ignored, and startswith trims the value.
        /// </summary>
        [Theory]
        [InlineData("=", "a♣b", null, "[K] =  'a'  OR [K] =  'b'")]
        [InlineData("startswith", "ab ", null, @"[K] LIKE  'ab' +'%' ESCAPE '\'")]
        [InlineData("range", "1|5", null, "([K] >=  '1'  AND [K] <=  '5' )")]
        [InlineData("range", "|5", "int", "CAST([K] as int) <=  CAST('5' as int)")]
        [InlineData("=", "{empty}", null, "([K] IS NULL OR LEN(CAST([K] AS nvarchar(max)))=0)")]
        [InlineData("=", "Ä", null, "[K] =  N'Ä'")]
        [InlineData("=", "x", "unknown", "[K] =  'x'")]
        [InlineData("=", "2020-01-02", "date", "CAST([K] as date) =  CAST('2020-01-02' as date)")]
        public void CriteriaItemOperationsBecomeSql(string operation, string value, string type, string sql)
        {
            var expression = new SearchExpression(Criteria(Item("K", operation, value, type)));
            // SimpleSqlCondition is the condition without the WHERE keyword that SqlCondition
            // adds.
            Assert.Equal(sql, expression.SimpleSqlCondition);
        }

        [Fact]
        public void BuilderJoinsCriteriaAndExpressionsWithBraces()
        {
            // InnerOperator "or" joins the items of this criteria, and the builder puts braces
            // around them before joining with AND.
            var first = Criteria(Item("A", "=", "1"), Item("B", "=", "2"));
            first.InnerOperator = "or";
            // The builder's own EntityName and limit are the ones the built expression carries.
            var builder = new SearchExpressionBuilder { EntityName = "E", SearchResultLimit = 3 }
                .And(first)
                .And(new SearchExpression(Criteria(Item("C]", "=", "3"))));

            var expression = builder.ToSearchExpression();

            // A ']' inside a property name is doubled within the brackets, as SQL Server bracket
            // quoting needs.
            Assert.Equal("([A] =  '1'  OR [B] =  '2' ) AND [C]]] =  '3'", expression.SimpleSqlCondition);
            Assert.Equal("E", expression.EntityName);
            Assert.Equal(3, expression.SearchResultLimit);
            Assert.False(expression.IsInverted);
        }

        [Fact]
        public void CombinedExpressionsTakeSmallestPositiveLimitAndFirstEntityName()
        {
            // A blank entity name is skipped for the next non-blank one, and the smallest positive
            // limit wins. A limit of 0 is ignored, so a & c keeps 50.
            var a = new SearchExpression(Criteria(Item("A", "=", "1"))) { SearchResultLimit = 50, EntityName = " " };
            var b = new SearchExpression(Criteria(Item("B", "=", "2"))) { SearchResultLimit = 20, EntityName = "Contact" };
            // A null criteria gives an empty condition, not a bare WHERE.
            var c = new SearchExpression((SearchCriteria)null) { SearchResultLimit = 0 };

            // The | operator joins the two conditions with OR and adds no outer braces.
            var or = a | b;
            Assert.Equal("[A] =  '1'  OR [B] =  '2'", or.SimpleSqlCondition);
            Assert.Equal(20, or.SearchResultLimit);
            Assert.Equal("Contact", or.EntityName);
            Assert.Equal(50, (a & c).SearchResultLimit);
            Assert.Equal("", c.SqlCondition);

            // Invert gives an expression prefixed with NOT and leaves the prefix of the original
            // empty.
            var inverted = a.Invert();
            Assert.Equal("NOT", inverted.Prefix);
            Assert.Equal("", a.Prefix);
        }

        [Fact]
        public void SubmittedNonsenseOperatorTextBecomesAnd()
        {
            // Operator text is trimmed, and anything that is not "or" falls back to AND.
            Assert.Equal(SearchExpression.TokenType.AndOperator, SearchExpression.ExpressionToken.ToTokenType(" xor "));
            Assert.Equal(SearchExpression.TokenType.OrOperator, SearchExpression.ExpressionToken.ToTokenType(" or "));
        }

        /// <summary>
        /// The prefix must match the start of a word: smi matches Smith but not the letters inside
        /// Blacksmith, and case-sensitive Smi fails on smith. An empty prefix accepts even null,
        /// while an empty candidate fails a non-empty prefix.
        /// </summary>
        [Theory]
        [InlineData("smi", false, "John Smith", true)]
        [InlineData("smi", false, "Jo Blacksmith", false)]
        [InlineData("Smi", true, "john smith", false)]
        [InlineData("", true, null, true)]
        [InlineData("jo", false, "", false)]
        public void FuzzyStartsWithMatchesAnyWordStart(string prefix, bool caseSensitive, string candidate, bool expected)
        {
            var spec = new FuzzyMatchStringSpecification(new StartsWithStringSpecification(prefix, caseSensitive));
            Assert.Equal(expected, spec.IsSatisfiedBy(candidate));
        }

        [Fact]
        public void ManagerPassesCallsToRepositoryAndTemporaryStorage()
        {
            // The factory hands back one shared repository instance, so saves and finds see the
            // same list.
            var factory = new Factory();
            var storage = new Storage();
            var manager = new SearchCriteriaManager(factory, storage);
            var user = Guid.NewGuid();
            var criteria = new SearchCriteria(Guid.NewGuid()) { UserId = user };

            manager.SaveCriteria(criteria);
            Assert.Same(criteria, manager.FindAllCriteriaByUserId(user).Single());
            Assert.Same(criteria, manager.FindCriteriaByIds(new[] { criteria.Id }).Single());
            manager.DeleteCriteria(criteria.Id);
            Assert.Empty(manager.FindAllCriteriaByUserId(user));

            // Push returns the storage id, and Pop with that id returns the same object.
            var id = manager.PushToTemporaryStorage(criteria);
            Assert.Same(criteria, manager.PopFromTemporaryStorage(id));

            // Without temporary storage, Push returns Guid.Empty and Pop returns null instead of
            // throwing.
            var bare = new SearchCriteriaManager(factory);
            Assert.Equal(Guid.Empty, bare.PushToTemporaryStorage(criteria));
            Assert.Null(bare.PopFromTemporaryStorage(id));
        }

        /// <summary>
        /// Factory stub in which only the criteria repository is used. The other creators throw
        /// NotSupportedException.
        /// </summary>
        class Factory : ICommonRepositoryFactory
        {
            readonly Repository repository = new Repository();
            public ICriteriaRepository CreateCriteriaRepository() { return repository; }
            public IContentRepository CreateContentGateway() { throw new NotSupportedException(); }
            public RenroMex.Kernel.Repositories.ISettingRepository CreateSettingGateway() { throw new NotSupportedException(); }
            public IExternalUserRepository CreateExternalUserRepository() { throw new NotSupportedException(); }
        }

        /// <summary>
        /// In-memory repository that keeps criteria in a list. The members not needed here throw.
        /// </summary>
        class Repository : ICriteriaRepository
        {
            readonly List<SearchCriteria> saved = new List<SearchCriteria>();
            public IList<SearchProperty> FindAllSearchProperties() { throw new NotSupportedException(); }
            public IList<SearchPropertyPossibleValue> FindAllSearchPropertyPossibleValues() { throw new NotSupportedException(); }
            public IList<SearchOperatorPossibleValue> FindAllSearchOperatorPossibleValues() { throw new NotSupportedException(); }
            public IDictionary<string, string> FindAllSearchCriteriaOperations() { throw new NotSupportedException(); }
            public IList<SearchCriteria> FindAllCriteriaByUserId(Guid userId) { return saved.Where(c => c.UserId == userId).ToList(); }
            public IList<SearchCriteria> FindCriteriaByParameter(SearchCriteriaParameter parameter) { throw new NotSupportedException(); }
            public IList<SearchCriteria> FindCriteriaByIds(IList<Guid> ids) { return saved.Where(c => ids.Contains(c.Id)).ToList(); }
            public void DeleteCriteria(Guid criteriaId) { saved.RemoveAll(c => c.Id == criteriaId); }
            public void SaveCriteria(SearchCriteria criteria) { saved.Add(criteria); }
        }

        /// <summary>
        /// Dictionary-backed storage, internal so the settings tests can reuse it. Pop and Pick
        /// index the dictionary directly, so an unknown id throws KeyNotFoundException.
        /// </summary>
        internal class Storage : ITemporaryStorage
        {
            readonly Dictionary<Guid, object> items = new Dictionary<Guid, object>();
            public Guid Push(object obj) { var id = Guid.NewGuid(); items[id] = obj; return id; }
            public object Pop(Guid id) { var obj = items[id]; items.Remove(id); return obj; }
            public object Pick(Guid id) { return items[id]; }
            public void Remove(Guid id) { items.Remove(id); }
        }
    }
}
