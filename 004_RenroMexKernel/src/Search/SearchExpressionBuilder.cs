/*
 * Turns search criteria into a flat infix list of expression tokens (comparisons, And/Or operators
 * and braces) and maps operation names onto SQL operators. GetTokensFromCriteriaItem expands one
 * criteria item. It splits the packed value into separate values, joins them with Or (And for
 * negative operations), and may join on a comparison against ░ when default values are involved.
 * Within this class only the private Add overloads write to the token list, and each merge after
 * the first brackets any side longer than one token before joining. Callers chain And/Or calls on
 * one builder and read the result through ToSearchExpression or ToExpressionTokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Conversion;

namespace RenroMex.Kernel.Search
{
    public class SearchExpressionBuilder
    {
        #region Fields

        /// <summary>
        /// Holds the expression built so far; Tokens and ToExpressionTokens expose this same list.
        /// </summary>
        private readonly List<SearchExpression.ExpressionToken> cachedTokens;

        #endregion

        public SearchExpressionBuilder()
        {
            DefaultOperatorTokenType = SearchExpression.TokenType.AndOperator;
            cachedTokens = new List<SearchExpression.ExpressionToken>();
        }

        private SearchExpression.TokenType DefaultOperatorTokenType { get; set; }

        /// <summary>
        /// Names that exclude matching values; no entry also appears in positiveEqualityOperations.
        /// </summary>
        private static readonly string[] negativeEqualityOperations = {
                                                                          "notstartswith",
                                                                          "notcontains",
                                                                          "!=",
                                                                          "<>"
                                                                      };

        /// <summary>
        /// Returns true for a negative name, false for a positive one, and null for a name in
        /// neither array, such as "&gt;" or null. Callers treat null like positive when picking Or
        /// or And, but skip the default-value rules for it.
        /// </summary>
        private static bool? IsNegativeOperation(string operation)
        {
            bool isNegativeOperation = negativeEqualityOperations.Contains(operation);
            bool isPositiveOperation = positiveEqualityOperations.Contains(operation);

            if (isNegativeOperation != isPositiveOperation)
            {
                return isNegativeOperation;
            }

            return null;
        }

        private static readonly string[] positiveEqualityOperations = {
                                                                          "startswith",
                                                                          "contains",
                                                                          "="
                                                                      };

        private static readonly string[] orderComparisonOperations = {
                                                                         ">",
                                                                         ">=",
                                                                         "<",
                                                                         "<="
                                                                     };

        private static readonly string[] NumericTypes = {
                                                            "decimal", "float", "int",
                                                            "long", "bigint", "smallint",
                                                            "tinyint", "money", "smallmoney", "numeric"
                                                        };

        /// <summary>
        /// Checked before ░ entries are removed. Returns true for a literal ░ of any type, for a
        /// value parsing to decimal zero when the type is numeric, or, for type "bool", for a value
        /// the SmartConverter turns into false. For example, type "INT" with ["5","0"] gives true,
        /// while type "string" with ["0"] gives false.
        /// </summary>
        private static bool ContainsDefaultValue(IList<string> valueList, string type)
        {
            StringComparer ic = StringComparer.InvariantCultureIgnoreCase;
            SmartConverter converter = SmartConverter.Instance;
            if (valueList.Contains("░", ic)) return true;
            bool numericTypeIsDefaultValue = NumericTypes.Contains(type, ic) &&
                                             valueList.Any(
                                                 x =>
                                                 {
                                                     decimal y;
                                                     return decimal.TryParse(x, out y) && y == 0m;
                                                 });
            if (numericTypeIsDefaultValue) return true;
            return ic.Equals("bool", type) && valueList.Any(it =>
                                            { bool? v = converter.ChangeType<bool?>(it); return v == false && v.HasValue; });
        }

        /// <summary>
        /// The seven built-in comparisons pass through with no wrap text. The four text operations
        /// become LIKE or NOT LIKE, with wrap text adding a % wildcard after the value
        /// (starts-with) or on both sides (contains). Other names pass through unchanged, and null
        /// becomes "=". For example, "notcontains" gives NOT LIKE, "'%'+" and "+'%'".
        /// </summary>
        public static SearchDatabaseOperation GetSearchDatabaseOperationByOperation(string operation)
        {
            if (IsBuiltinSqlBinaryOperation(operation))
            {
                return new SearchDatabaseOperation(operation);
            }

            string startWrap = null;
            string endWrap = null;

            string op;
            switch (operation)
            {
                case "startswith":
                    endWrap = "+'%'";
                    op = "LIKE";
                    break;
                case "notstartswith":
                    endWrap = "+'%'";
                    op = "NOT LIKE";
                    break;
                case "contains":
                    startWrap = "'%'+";
                    endWrap = "+'%'";
                    op = "LIKE";
                    break;
                case "notcontains":
                    startWrap = "'%'+";
                    endWrap = "+'%'";
                    op = "NOT LIKE";
                    break;
                default:
                    op = operation ?? "=";
                    break;
            }

            return new SearchDatabaseOperation(op, startWrap, endWrap);
        }

        /// <summary>
        /// A null item or an empty Value yields an empty list. Values in one group are joined by Or
        /// (And for negative operations). Groups separated by "+" entries are joined by And (Or for
        /// negative operations).
        /// </summary>
        public static List<SearchExpression.ExpressionToken> GetTokensFromCriteriaItem(SearchCriteriaItem criteriaItem)
        {
            var rv = new List<SearchExpression.ExpressionToken>();
            if ((criteriaItem == null) || string.IsNullOrEmpty(criteriaItem.Value))
            {
                return rv;
            }

            string key = criteriaItem.PropertyKey;
            // Empty pieces between ♣ separators are dropped. The query below then turns "5♫Five"
            // into "5" and a piece starting with ♫ into "", and keeps pieces without ♫ whole.
            var valueList = criteriaItem.Value.Split(new[] { "♣" }, StringSplitOptions.RemoveEmptyEntries);
            //Single value only or named value
            List<string> valueNamedValueList = (from it in valueList
                                                select !it.Contains("♫")
                                                    ? it
                                                    : (it.IndexOf("♫") == 0)
                                                        ? ""
                                                        : it.Substring(0, it.IndexOf("♫"))).ToList();

            // Reached when Value held only ♣ separators.
            if (valueNamedValueList.Count == 0)
            {
                return rv;
            }

            bool? isNegative = IsNegativeOperation(criteriaItem.Operation);

            // Must run before the RemoveAll below, because a ░ entry itself counts as a default
            // value.
            bool containsDefaultValue = ContainsDefaultValue(valueNamedValueList, criteriaItem.Type);
            valueNamedValueList.RemoveAll(x => x.Equals("░", StringComparison.InvariantCultureIgnoreCase));
            // = ░ is joined with Or when a positive operation has a default value, when a negative
            // one has none, or when an order comparison's range contains 0 or DateTime.MinValue.
            // For example, "=" with "a♣░" finds the default, removes ░, and gives [key = a, Or,
            // key = ░].
            bool addIsNullCondition = (isNegative.HasValue && isNegative.Value != containsDefaultValue) ||
                (IsOrderComparison(criteriaItem.Operation) && valueNamedValueList.Any(it =>
                    NumericComparisonIncludesZero(criteriaItem.Operation, it)
                    || DateTimeComparisonIncludesDateTimeMin(criteriaItem.Operation, it)));
            // A negative operation with a default value instead gets != ░ joined with And. Both
            // flags are never true together, because order comparisons give isNegative null.
            bool addNotIsNullCondition = isNegative == true && containsDefaultValue;

            // One shared instance is placed in every gap between values of a group.
            var innerItemToken = new SearchExpression.ExpressionToken(isNegative == true
                                                                           ? SearchExpression.TokenType.AndOperator
                                                                           : SearchExpression.TokenType.OrOperator);


            var innerTokenizer = new SearchExpressionBuilder();
            SearchExpression.TokenType expressionListOperator = isNegative == true ? SearchExpression.TokenType.OrOperator : SearchExpression.TokenType.AndOperator;
            var subListCollector = new List<List<string>>();
            List<string> subListPart;
            // Splits at each "+" entry, so ["a","+","b","c"] becomes [["a"],["b","c"]]. A trailing
            // "+" leaves an empty remainder that is not collected, and the loop below skips any
            // other empty group.
            if (valueNamedValueList.Contains("+"))
            {
                // Composite filter
                subListPart = new List<string>(valueNamedValueList);
                while (subListPart.Contains("+"))
                {
                    int index = subListPart.IndexOf("+");
                    subListCollector.Add(subListPart.GetRange(0, index));
                    subListPart = subListPart.GetRange(index + 1, subListPart.Count - index - 1);
                }
                if (subListPart.Any())
                {
                    subListCollector.Add(subListPart);
                }
            }
            else
            {
                subListCollector.Add(valueNamedValueList);
            }

            foreach (var list in subListCollector.Where(it => it.Count > 0))
            {
                int itemPositionMax = list.Count - 1;
                // Puts innerItemToken after every value but the last, so ["a","b"] with "=" gives
                // [a, Or, b]. The first group lands in the empty builder as it is; later groups
                // are merged with expressionListOperator.
                innerTokenizer.Add(
                    list.Select(
                        searchValue => CreateToken(searchValue, criteriaItem.Operation, key, criteriaItem.Type))
                        .SelectMany((it, pos) => pos >= itemPositionMax
                                                     ? new[] { it }
                                                     : new[] { it, innerItemToken }).ToList(),
                    expressionListOperator);
            }

            if (addIsNullCondition || addNotIsNullCondition)
            {
                string operation = addIsNullCondition ? "=" : "!=";
                var tokenType = addIsNullCondition
                                    ? SearchExpression.TokenType.OrOperator
                                    : SearchExpression.TokenType.AndOperator;
                // Built without a cast type. If every value was ░ and this branch runs, it is the
                // only token returned.
                SearchExpression.ExpressionToken isNullToken = CreateToken("░", operation, key);
                innerTokenizer.Add(
                    new List<SearchExpression.ExpressionToken> { isNullToken },
                    tokenType);
            }


            return innerTokenizer.Tokens;
        }

        private static bool IsOrderComparison(string operation)
        {
            return orderComparisonOperations.Contains(operation);
        }

        /// <summary>
        /// For example, "&lt;" with "10" gives true since 0 &lt; 10, while "&gt;" with "10" gives
        /// false.
        /// </summary>
        private static bool NumericComparisonIncludesZero(string operation, string value)
        {
            double parsedValue;
            return double.TryParse(value, out parsedValue) &&
                IsDefaultValueInRange(operation, parsedValue, 0);
        }

        /// <summary>
        /// Compares defaultValue against value, so each case asks whether the default satisfies
        /// "column op value"; any other operation gives false.
        /// </summary>
        private static bool IsDefaultValueInRange<T>(string operation, T value, T defaultValue) where T : IComparable
        {
            int compareResult = defaultValue.CompareTo(value);
            switch (operation)
            {
                case ">":
                    return compareResult > 0;
                case ">=":
                    return compareResult >= 0;
                case "<":
                    return compareResult < 0;
                case "<=":
                    return compareResult <= 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Parses only the part before any ♠, so a named value still counts. For example, "&lt;"
        /// with a date later than MinValue gives true.
        /// </summary>
        private static bool DateTimeComparisonIncludesDateTimeMin(string operation, string value)
        {
            DateTime parsedValue;
            string valuePartToParse = value.Contains("♠") ?
                                          value.Split(new[] { "♠" }, StringSplitOptions.None).FirstOrDefault()
                                          : value;
            return DateTime.TryParse(valuePartToParse, out parsedValue) &&
                IsDefaultValueInRange(operation, parsedValue, DateTime.MinValue);
        }

        /// <summary>
        /// A value holding ♠ is split there: the first piece becomes the value and the last the
        /// token name, so "10♠Ten" gives value "10" and name "Ten". Middle pieces are dropped, and
        /// without ♠ the name stays null.
        /// </summary>
        public static SearchExpression.ExpressionToken CreateToken(string value, string operation, string propertyKey, string castType = null)
        {
            string name = null;
            if (value.Contains("♠"))
            {
                var valueAndKeyValue = value.Split(new[] { "♠" }, StringSplitOptions.None).ToList();
                value = valueAndKeyValue.First();
                name = valueAndKeyValue.Last();
            }
            return new SearchExpression.ExpressionToken(propertyKey, operation, value, castType, name);
        }

        public static bool IsBuiltinSqlBinaryOperation(string operation)
        {
            switch (operation)
            {
                case "=":
                case "!=":
                case "<":
                case ">":
                case "<=":
                case ">=":
                case "<>":
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Evaluated lazily; Add materialises it and drops the empty lists that null or valueless
        /// items produce.
        /// </summary>
        private static IEnumerable<IList<SearchExpression.ExpressionToken>> GetTokenListsFromCriteriaItems(
            IEnumerable<SearchCriteriaItem> criteriaItems)
        {
            // Having no items is perfectly valid and has no effect on the generated expression
            if (criteriaItems == null)
            {
                return new IList<SearchExpression.ExpressionToken>[0];
            }
            return criteriaItems.Select(criteriaItem => GetTokensFromCriteriaItem(criteriaItem));
        }

        /// <summary>
        /// Joins every item's tokens with innerOperatorToken. The And passed along never reaches
        /// the output: the fresh builder is empty, so its first merge only copies tokens, and the
        /// And only has to pass the operator check.
        /// </summary>
        public static IList<SearchExpression.ExpressionToken> GetTokensFromCriteriaItems(
            IEnumerable<SearchCriteriaItem> criteriaItems, SearchExpression.TokenType innerOperatorToken)
        {
            var retVal = new List<SearchExpression.ExpressionToken>();
            // Having no items is perfectly valid and has no effect on the generated expression
            if (criteriaItems == null)
            {
                return retVal;
            }

            var tokenizer = new SearchExpressionBuilder();
            tokenizer.Add(GetTokenListsFromCriteriaItems(criteriaItems), innerOperatorToken, SearchExpression.TokenType.AndOperator);
            return tokenizer.Tokens;
        }

        #region Fluent API

        private List<SearchExpression.ExpressionToken> Tokens { get { return cachedTokens; } }

        #region private

        /// <summary>
        /// Joins non-empty lists with one shared innerTokenType token, bracketing a multi-token
        /// list only when several lists take part, then merges the result with operatorTokenType.
        /// For example, [A], [B, Or, C] and [D] joined by And give [A, And, (, B, Or, C, ), And,
        /// D].
        /// </summary>
        private SearchExpressionBuilder Add(IEnumerable<IList<SearchExpression.ExpressionToken>> tokensLists,
                                            SearchExpression.TokenType innerTokenType,
                                            SearchExpression.TokenType operatorTokenType)
        {
            var tokens = new List<SearchExpression.ExpressionToken>();
            var filteredTokensLists = tokensLists.Where(it => it != null && it.Count > 0).ToList();
            bool needBraceBetweenLists = (filteredTokensLists.Count > 1);
            int itemPositionMax = filteredTokensLists.Count - 1;
            int itemPosition = 0;
            var innerTokenTyper = new SearchExpression.ExpressionToken(innerTokenType);
            foreach (var tokensList in filteredTokensLists)
            {
                var addBraces = tokensList.Count > 1 && needBraceBetweenLists;
                if (addBraces)
                {
                    tokens.Add(new SearchExpression.ExpressionToken(SearchExpression.TokenType.OpenBrace));
                }
                tokens.AddRange(tokensList);
                if (addBraces)
                {
                    tokens.Add(new SearchExpression.ExpressionToken(SearchExpression.TokenType.CloseBrace));
                }
                if (itemPosition < itemPositionMax)
                {
                    tokens.Add(innerTokenTyper);
                }
                itemPosition++;
            }
            return Add(tokens, operatorTokenType);
        }

        /// <summary>
        /// An operator other than And or Or throws, even with nothing to add. An empty builder just
        /// takes the tokens. Otherwise the existing expression is bracketed if it is longer than
        /// one token, the operator follows, and then the new tokens, bracketed the same way. For
        /// example, [A] plus [B, Or, C] with And gives [A, And, (, B, Or, C, )]. Adding [D] with Or
        /// then gives [(, A, And, (, B, Or, C, ), ), Or, D].
        /// </summary>
        private SearchExpressionBuilder Add(IEnumerable<SearchExpression.ExpressionToken> tokens, SearchExpression.TokenType operatorTokenType)
        {
            if ((operatorTokenType != SearchExpression.TokenType.AndOperator) && (operatorTokenType != SearchExpression.TokenType.OrOperator))
            {
                throw new ArgumentOutOfRangeException("operatorTokenType", operatorTokenType, "operatorTokenType should be one of AndOperator, OrOperator");
            }
            // Null counts as no tokens. A non-list sequence is materialised once so that Count and
            // Any do not enumerate it again.
            var localTokens = tokens as IList<SearchExpression.ExpressionToken> ?? (tokens == null ? new List<SearchExpression.ExpressionToken>() : tokens.ToList());
            if (!Tokens.Any())
            {
                Tokens.AddRange(localTokens);
            }
            else if (localTokens.Any())
            {
                bool needMergeInExpression = Tokens.Count > 1;
                if (needMergeInExpression)
                {
                    Tokens.Insert(0, new SearchExpression.ExpressionToken(SearchExpression.TokenType.OpenBrace));
                    Tokens.Add(new SearchExpression.ExpressionToken(SearchExpression.TokenType.CloseBrace));
                }
                Tokens.Add(new SearchExpression.ExpressionToken(operatorTokenType));
                bool addBrace = (localTokens.Count > 1);
                if (addBrace)
                {
                    Tokens.Add(new SearchExpression.ExpressionToken(SearchExpression.TokenType.OpenBrace));
                }
                Tokens.AddRange(localTokens);
                if (addBrace)
                {
                    Tokens.Add(new SearchExpression.ExpressionToken(SearchExpression.TokenType.CloseBrace));
                }
            }
            return this;
        }
        #endregion

        /// <summary>
        /// The criteria's own InnerOperator wins when set, converted by ToTokenType. Otherwise an
        /// Or innerTokenType stays Or, and any other value becomes And.
        /// </summary>
        public SearchExpressionBuilder Add(SearchCriteria criteria, SearchExpression.TokenType innerTokenType,
                                           SearchExpression.TokenType operatorTokenType)
        {
            SearchExpression.TokenType tokenType = criteria.InnerOperator != null
                                                    ? SearchExpression.ExpressionToken.ToTokenType(
                                                        criteria.InnerOperator)
                                                    : ((innerTokenType == SearchExpression.TokenType.OrOperator)
                                                           ? SearchExpression.TokenType.OrOperator
                                                           : SearchExpression.TokenType.AndOperator);
            return Add(GetTokenListsFromCriteriaItems(criteria.CriteriaItems), tokenType, operatorTokenType);
        }

        /// <summary>
        /// And and Or differ only in the operator used to merge into the existing expression;
        /// innerTokenType defaults to And.
        /// </summary>
        public SearchExpressionBuilder And(SearchCriteria criteria, SearchExpression.TokenType innerTokenType = SearchExpression.TokenType.AndOperator)
        {
            return Add(criteria, innerTokenType, SearchExpression.TokenType.AndOperator);
        }

        public SearchExpressionBuilder And(SearchExpression expression)
        {
            return Add(expression, SearchExpression.TokenType.AndOperator);
        }

        public SearchExpressionBuilder Or(SearchCriteria criteria, SearchExpression.TokenType innerTokenType = SearchExpression.TokenType.AndOperator)
        {
            return Add(criteria, innerTokenType, SearchExpression.TokenType.OrOperator);
        }

        public SearchExpressionBuilder Or(SearchExpression expression)
        {
            return Add(expression, SearchExpression.TokenType.OrOperator);
        }

        /// <summary>
        /// Reads EntityName and SearchResultLimit at call time, so set them first.
        /// </summary>
        public SearchExpression ToSearchExpression()
        {
            return new SearchExpression(Tokens, EntityName, SearchResultLimit, false);
        }

        /// <summary>
        /// Returns the builder's own list, so later merges on this builder change what the caller
        /// holds.
        /// </summary>
        public IList<SearchExpression.ExpressionToken> ToExpressionTokens()
        {
            return Tokens;
        }

        /// <summary>
        /// A null expression adds nothing, but its operator is still checked.
        /// </summary>
        public SearchExpressionBuilder Add(SearchExpression expression, SearchExpression.TokenType operatorTokenType)
        {
            return Add(expression != null ? expression.Tokens : null, operatorTokenType);
        }

        public int SearchResultLimit { get; set; }

        public string EntityName { get; set; }
        #endregion Fluent API
    }
}
