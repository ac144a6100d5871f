/*
 * Turns search criteria into SQL WHERE text. A SearchExpression holds an ordered list of
 * ExpressionToken objects, which SearchExpressionBuilder produces from a SearchCriteria or from
 * two expressions joined by AND or OR. Each token renders itself through ToString as a brace, a
 * logical operator or a column comparison. The expression concatenates those fragments on first
 * read and caches the result. Search-item tokens resolve their operator to a database operation,
 * prefix and suffix when constructed, and escape quotes and LIKE wildcards. They can CAST both
 * sides to a mapped SQL type and widen date comparisons into ranges according to a time accuracy.
 */
namespace RenroMex.Kernel.Search
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using RenroMex.Kernel.Ranges;

    using Zalsania.Kernel.Extensions;

    using static System.String;

    /// <summary>
    /// Wraps a token list plus entity name, result limit and inversion flag, and renders the tokens
    /// as a SQL condition that is computed once and then cached.
    /// </summary>
    public class SearchExpression
    {
        /// <summary>
        /// One piece of a condition: a brace, a logical operator, or a search item that compares a
        /// column (PropertyKey) with a value through an operation.
        /// </summary>
        public class ExpressionToken
        {
            /// <summary>
            /// Maps a caller-facing cast name, matched case-insensitively, to the SQL type placed
            /// in CAST; a cast name absent from this table means no casting at all (see
            /// ShouldCastToDatabaseType).
            /// </summary>
            private readonly Dictionary<string, string> databaseDataTypes =
                new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
                {
                    { "date", "datetime2"                },
                    { "datetime", "datetime2"            },
                    { "dateonly", "date"                 },
                    { "bool", "bit"                      },
                    { "decimal", "decimal(28,2)"         },
                    { "int", "int"                       },
                    { "bigint", "bigint"                 },
                    { "uniqueidentifier", "uniqueidentifier" },
                };

            /// <summary>
            /// Shared, case-insensitive lookup from an operator string to its database operation,
            /// prefix and suffix, filled once by the static constructor.
            /// </summary>
            private static IDictionary<string, SearchDatabaseOperation> SearchDatabaseOperationMap
            {
                get;
                set;
            }

            static ExpressionToken()
            {
                var operations = new[]
                { "=", "!=", "<", ">", "<=", ">=", "<>", "startswith", "contains", "nostartswith", "notcontains", };
                // Builds the map from the fixed operator list, using each string as its own key
                // and asking the builder for its SearchDatabaseOperation.
                SearchDatabaseOperationMap = operations.ToDictionarySafe(it => it, GetSearchDatabaseOperationByOperation, StringComparer.InvariantCultureIgnoreCase);
            }

            /// <summary>
            /// Delegates to SearchExpressionBuilder so the map and the fallback in
            /// ResetDatabaseOperation resolve operators the same way.
            /// </summary>
            private static SearchDatabaseOperation GetSearchDatabaseOperationByOperation(string operation)
            {
                return SearchExpressionBuilder.GetSearchDatabaseOperationByOperation(operation);
            }

            /// <summary>
            /// The constructor
            /// </summary>
            /// <param name="tokenType"></param>
            public ExpressionToken(TokenType tokenType)
            {
                this.TokenType = tokenType;
            }

            /// <summary>
            /// Second Constructor
            /// </summary>
            /// <param name="propertyKey"></param>
            /// <param name="operation"></param>
            /// <param name="value"></param>
            /// <param name="castType"></param>
            public ExpressionToken(string propertyKey, string operation, string value, string castType = null, string timeAccuracy = null)
                : this(TokenType.SearchItem)
            {
                // Sets all fields before resolving the operation, because ResetDatabaseOperation
                // fills DatabaseOperation, Prefix and Suffix that ToString and EscapedValue read.
                this.PropertyKey = propertyKey;
                this.Operation = operation;
                this.Value = value;
                this.CastType = castType;
                this.TimeAccuracy = timeAccuracy;
                ResetDatabaseOperation(operation);
            }

            private void ResetDatabaseOperation(string operation)
            {
                // Operators missing from the static map, such as "range", fall back to a direct
                // builder lookup when the map lookup yields null.
                var searchDatabaseOperation = SearchDatabaseOperationMap.SafeGetValue(operation) ??
                                              GetSearchDatabaseOperationByOperation(operation);
                this.DatabaseOperation = searchDatabaseOperation.Operation;
                this.Prefix = searchDatabaseOperation.Prefix;
                this.Suffix = searchDatabaseOperation.Suffix;
            }

            /// <summary>
            /// The SQL operator text resolved from Operation; when it contains LIKE, the value is
            /// wildcard-escaped and an ESCAPE clause is appended.
            /// </summary>
            public string DatabaseOperation
            {
                get; 
                private set;
            }

            /// <summary>
            /// Value made safe for a quoted SQL literal: single quotes are doubled, so O'Brien
            /// becomes O''Brien, and a null value becomes an empty string.
            /// </summary>
            private string EscapedValue
            {
                get
                {
                    var escapedValue = this.Value?.Replace("'", "''") ?? "";

                    // For LIKE operations the backslash is escaped first, then the wildcard and
                    // bracket characters, so "50%_off" becomes 50\%\_off; ModifiedSuffix adds the
                    // matching ESCAPE clause.
                    if (this.DatabaseOperation?.Contains("LIKE") == true)
                    {
                        escapedValue = escapedValue.Replace(@"\", @"\\")
                                                   .Replace("%", @"\%")
                                                   .Replace("_", @"\_") 
                                                   .Replace("[", @"\[")
                                                   .Replace("]", @"\]")
                                                   .Replace("^", @"\^");
                    }

                    // Whitespace-only values are returned untouched; otherwise startswith trims
                    // only trailing spaces, while contains trims both ends.
                    if (!string.IsNullOrWhiteSpace(escapedValue))
                    {
                        switch (this.Operation)
                        {
                            case "startswith":
                            case "notstartswith":
                                return escapedValue.TrimEnd();
                            case "contains":
                            case "notcontains":
                                return escapedValue.Trim();
                        }
                    }

                    return escapedValue;
                }
            }

            /// <summary>
            /// Suffix plus ESCAPE '\' for LIKE operations, so the backslashes inserted by
            /// EscapedValue are read as escape characters rather than literals.
            /// </summary>
            private string ModifiedSuffix
            {
                get
                {
                    return Suffix + (this.DatabaseOperation?.Contains("LIKE") == true ? @" ESCAPE '\' " : "");
                }
            }

            /// <summary>
            /// Granularity for datetime comparisons; ToString handles "day", "hour" and "minute",
            /// and any other value leaves the plain cast comparison.
            /// </summary>
            public string TimeAccuracy
            {
                get;
                private set;
            }

            public string Operation
            {
                get;
                private set;
            }

            public string Prefix
            {
                get;
                private set;
            }

            public string PropertyKey
            {
                get;
                private set;
            }

            public string Suffix
            {
                get;
                private set;
            }

            public TokenType TokenType
            {
                get;
                private set;
            }

            public string Value
            {
                get;
                private set;
            }

            /// <summary>
            /// Key into databaseDataTypes; ToString may change it from "date" to "dateonly" when
            /// the parsed value has no time part, and that change stays on the token.
            /// </summary>
            public string CastType
            {
                get; private set;
            }

            /// <summary>
            /// Renders the token as SQL: fixed text for braces and operators, and for search items
            /// a comparison chosen by the empty marker, range operation, cast type and time
            /// accuracy, in that order.
            /// </summary>
            public override string ToString()
            {
                switch (this.TokenType)
                {
                    case TokenType.OpenBrace:
                        return "(";
                    case TokenType.CloseBrace:
                        return ")";
                    case TokenType.AndOperator:
                        return " AND ";
                    case TokenType.OrOperator:
                        return " OR ";
                    case TokenType.NotOperator:
                        return " NOT ";
                    default:

                        // The "{empty}" value, matched case-insensitively, means "no value": =,
                        // startswith and contains render as ([Col] IS NULL OR LEN(CAST([Col] AS
                        // nvarchar(max)))=0), and the negated operators render the opposite test.
                        if (StringComparer.InvariantCultureIgnoreCase.Equals("{empty}", this.Value))
                        {
                            // Stays null for operators such as < or >, which then render as [Col]
                            // followed by the database operation and NULL.
                            bool? isExpression = null;
                            switch (this.Operation)
                            {
                                case "=":
                                case "startswith":
                                case "contains":
                                    isExpression = true;
                                    break;
                                case "!=":
                                case "<>":
                                case "notstartswith":
                                case "notcontains":
                                    isExpression = false;
                                    break;
                            }

                            var databaseOperation = this.DatabaseOperation;
                            var propertyKey = EscapeIdentifier(this.PropertyKey);
                            return !isExpression.HasValue ? $"[{propertyKey}] {databaseOperation} NULL" : 
                                   isExpression.Value ?        $"([{propertyKey}] IS NULL OR LEN(CAST([{propertyKey}] AS nvarchar(max)))=0)" : 
                                                               $"([{propertyKey}] IS NOT NULL AND LEN(CAST([{propertyKey}] AS nvarchar(max)))>0)";
                        }

                        // Ranges are treated specifically as RangeItems.
                        if (string.Equals(this.Operation, "range", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // RangeItem.Parse splits the escaped value into From and To bounds,
                            // which become >= and <= comparisons respectively.
                            var rangeItem = RangeItem.Parse(this.EscapedValue);

                            // Without a known cast type, both bounds compare as plain literals;
                            // the cast branch below wraps each side in CAST to the mapped SQL
                            // type.
                            if (!this.ShouldCastToDatabaseType())
                            {
                                var fromRangePortion = !string.IsNullOrEmpty(rangeItem.From)
                                                           ? this.FormatWithoutCast(this.PropertyKey, ">=", this.Prefix, rangeItem.From, this.ModifiedSuffix)
                                                           : null;
                                var toRangePortion = !string.IsNullOrEmpty(rangeItem.To)
                                                         ? this.FormatWithoutCast(this.PropertyKey, "<=", this.Prefix, rangeItem.To, this.ModifiedSuffix)
                                                         : null;

                                // Both bounds give (from AND to); one bound gives just that
                                // comparison; with neither bound, the whole escaped value is
                                // compared with >=.
                                return string.IsNullOrEmpty(fromRangePortion) || string.IsNullOrEmpty(toRangePortion)
                                           ? (fromRangePortion ?? toRangePortion ??
                                              this.FormatWithoutCast(this.PropertyKey, ">=", this.Prefix, this.EscapedValue, this.ModifiedSuffix))
                                           : $"({fromRangePortion} AND {toRangePortion})";
                            }
                            else
                            {
                                var fromRangePortion = !string.IsNullOrEmpty(rangeItem.From)
                                                           ? this.FormatWithCast(this.PropertyKey, this.databaseDataTypes[this.CastType], ">=", this.Prefix, rangeItem.From, this.ModifiedSuffix)
                                                           : null;
                                var toRangePortion = !string.IsNullOrEmpty(rangeItem.To)
                                                         ? this.FormatWithCast(this.PropertyKey, this.databaseDataTypes[this.CastType], "<=", this.Prefix, rangeItem.To, this.ModifiedSuffix)
                                                         : null;

                                return string.IsNullOrEmpty(fromRangePortion) || string.IsNullOrEmpty(toRangePortion)
                                           ? (fromRangePortion ?? toRangePortion ??
                                              this.FormatWithCast(this.PropertyKey, this.databaseDataTypes[this.CastType], ">=", this.Prefix, this.EscapedValue, this.ModifiedSuffix))
                                           : $"({fromRangePortion} AND {toRangePortion})";
                            }
                        }
                        else
                        {
                            // A non-range item without a known cast type renders as [Col] op
                            // prefix 'value' suffix, with N before the literal when the value
                            // holds non-ASCII text.
                            if (!this.ShouldCastToDatabaseType())
                            {
                                return this.FormatWithoutCast(this.PropertyKey, this.DatabaseOperation, this.Prefix, this.EscapedValue, this.ModifiedSuffix);
                            }
                            else
                            {
                                // Date handling runs only when the value parses as a DateTime;
                                // unparseable values fall through to the plain cast comparison at
                                // the end.
                                if (string.Equals(this.CastType, "date", StringComparison.InvariantCultureIgnoreCase) &&
                                    this.ShouldCastToDatabaseType()
                                    && DateTime.TryParse(this.EscapedValue, out var converted))
                                {
                                    // A midnight value switches the cast to "dateonly", so the
                                    // final comparison uses SQL date and ignores the column's time
                                    // part.
                                    if (converted.TimeOfDay == TimeSpan.Zero)
                                    {
                                        this.CastType = "dateonly";
                                    }

                                    // For = with a whole hour, for example 14:00, the date parts
                                    // are compared and the hour is compared via DATEPART. A value
                                    // such as 00:30 has hour 0, so it skips both of these
                                    // branches.
                                    if (this.Operation == "=" &&
                                        converted.TimeOfDay.Hours != 0 && converted.TimeOfDay.Minutes == 0)
                                    {
                                        return this.FormatDateWithDatepartsWithCast(this.PropertyKey,
                                            "dateonly",
                                            this.databaseDataTypes[this.CastType],
                                            this.DatabaseOperation,
                                            this.Prefix,
                                            this.EscapedValue,
                                            this.ModifiedSuffix,
                                            new[] { "hour" });
                                    }
                                    
                                    // For = with both hour and minute set, for example 14:30, the
                                    // date, the hour and the minute are all compared.
                                    if (this.Operation == "=" &&
                                        converted.TimeOfDay.Hours != 0 && converted.TimeOfDay.Minutes != 0)
                                    {
                                        return this.FormatDateWithDatepartsWithCast(this.PropertyKey,
                                            "dateonly",
                                            this.databaseDataTypes[this.CastType],
                                            this.DatabaseOperation,
                                            this.Prefix,
                                            this.EscapedValue,
                                            this.ModifiedSuffix,
                                            timeparts: new[] { "hour", "minute" });
                                    }
                                }
                                // For a datetime cast, TimeAccuracy widens the comparison to a
                                // whole day, hour or minute; without a recognised accuracy, the
                                // plain cast comparison below is used.
                                if (string.Equals(this.CastType, "datetime", StringComparison.InvariantCultureIgnoreCase) &&
                                    this.ShouldCastToDatabaseType() &&
                                    DateTime.TryParse(this.EscapedValue, out var convertedDateTime))
                                {
                                    switch (this.TimeAccuracy)
                                    {
                                        case "day":
                                            // <= and > move the value to the end of the unit, so
                                            // with "day", <= includes the whole day and > starts
                                            // after it.
                                            if (this.Operation == "<=" || this.Operation == ">")
                                            {
                                                convertedDateTime = convertedDateTime.AddDays(1);
                                            }

                                            // = becomes the span from the value to one day later,
                                            // joined by AND; != wraps that span in NOT. Each bound
                                            // is rendered with the invariant culture, so the
                                            // output does not depend on the server's locale.
                                            if (this.Operation == "=" || this.Operation == "!=")
                                            {
                                                var one = this.FormatWithCast(this.PropertyKey,
                                                    this.databaseDataTypes[this.CastType],
                                                    ">=",
                                                    this.Prefix,
                                                    convertedDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    this.ModifiedSuffix);
                                                var other = this.FormatWithCast(this.PropertyKey,
                                                    this.databaseDataTypes[this.CastType],
                                                    "<=",
                                                    this.Prefix,
                                                    convertedDateTime.AddDays(1).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    this.ModifiedSuffix);
                                                if (this.Operation == "=")
                                                {
                                                    return $"({one} AND {other})";
                                                }

                                                return $" NOT ({one} AND {other})";
                                            }

                                            return this.FormatWithCast(this.PropertyKey,
                                                this.databaseDataTypes[this.CastType],
                                                this.DatabaseOperation,
                                                this.Prefix,
                                                convertedDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                this.ModifiedSuffix);
                                        // Same pattern at hour granularity; for example, > 10:00
                                        // becomes > 11:00, and = 10:00 becomes >= 10:00 AND <=
                                        // 11:00.
                                        case "hour":
                                            if (this.Operation == "<=" || this.Operation == ">")
                                            {
                                                convertedDateTime = convertedDateTime.AddHours(1);
                                            }

                                            if (this.Operation == "=" || this.Operation == "!=")
                                            {
                                                var hoursOne = this.FormatWithCast(this.PropertyKey,
                                                    this.databaseDataTypes[this.CastType],
                                                    ">=",
                                                    this.Prefix,
                                                    convertedDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    this.ModifiedSuffix);
                                                var other = this.FormatWithCast(this.PropertyKey,
                                                    this.databaseDataTypes[this.CastType],
                                                    "<=",
                                                    this.Prefix,
                                                    convertedDateTime.AddHours(1).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    this.ModifiedSuffix);
                                                if (this.Operation == "=")
                                                {
                                                    return $"({hoursOne} AND {other})";
                                                }

                                                return $" NOT ({hoursOne} AND {other})";
                                            }

                                            return this.FormatWithCast(this.PropertyKey,
                                                this.databaseDataTypes[this.CastType],
                                                this.DatabaseOperation,
                                                this.Prefix,
                                                convertedDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                this.ModifiedSuffix);

                                        // Same pattern at minute granularity, stepping by one
                                        // minute instead of one hour.
                                        case "minute":
                                            if (this.Operation == "<=" || this.Operation == ">")
                                            {
                                                convertedDateTime = convertedDateTime.AddMinutes(1);
                                            }

                                            if (this.Operation == "=" || this.Operation == "!=")
                                            {
                                                var minutesOne = this.FormatWithCast(this.PropertyKey,
                                                    this.databaseDataTypes[this.CastType],
                                                    ">=",
                                                    this.Prefix,
                                                    convertedDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    this.ModifiedSuffix);
                                                var other = this.FormatWithCast(this.PropertyKey,
                                                    this.databaseDataTypes[this.CastType],
                                                    "<=",
                                                    this.Prefix,
                                                    convertedDateTime.AddMinutes(1).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    this.ModifiedSuffix);
                                                if (this.Operation == "=")
                                                {
                                                    return $"({minutesOne} AND {other})";
                                                }

                                                return $" NOT ({minutesOne} AND {other})";
                                            }

                                            return this.FormatWithCast(this.PropertyKey,
                                                this.databaseDataTypes[this.CastType],
                                                this.DatabaseOperation,
                                                this.Prefix,
                                                convertedDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                this.ModifiedSuffix);
                                    }
                                }

                                // Default cast comparison: both the column and the escaped literal
                                // are CAST to the mapped type, which is "date" for a dateonly
                                // value and "datetime2" for a date value.
                                return this.FormatWithCast(this.PropertyKey,
                                    this.databaseDataTypes[this.CastType],
                                    this.DatabaseOperation,
                                    this.Prefix,
                                    this.EscapedValue,
                                    this.ModifiedSuffix);
                            }
                        }
                }
            }

            /// <summary>
            /// Builds (date-part comparison AND DATEPART checks). The leading comparison reads the
            /// token's own properties through the castDateType mapping, while each time part uses
            /// the parameters with castDatePartsType.
            /// </summary>
            private string FormatDateWithDatepartsWithCast(string propertyKey, string castDateType, string castDatePartsType, string operation, string prefix, string value, string modifiedSuffix, string[] timeparts = null)
            {
                var andExpression = this.FormatWithCast(this.PropertyKey,
                    this.databaseDataTypes[castDateType],
                    this.DatabaseOperation,
                    this.Prefix,
                    this.EscapedValue,
                    this.ModifiedSuffix);
                // A null or empty timeparts array leaves only the date comparison inside the
                // parentheses.
                if (timeparts != null && timeparts.Any())
                {
                    foreach (var timepart in timeparts)
                    {
                        string timepartCondition = $"DATEPART({timepart}, CAST([{EscapeIdentifier(propertyKey)}] as {castDatePartsType})) {operation} {prefix} DATEPART({timepart}, CAST('{value}' as {castDatePartsType})) {modifiedSuffix}";
                        andExpression = $"{andExpression} AND {timepartCondition}";
                    }
                }

                return $"({andExpression})";
            }

            /// <summary>
            /// Uncast comparison; the identifier is bracket-escaped, and the literal gets an N
            /// prefix when NVarCharPrefix finds non-ASCII or control characters.
            /// </summary>
            private string FormatWithoutCast(string propertyKey, string operation, string prefix, string value, string modifiedSuffix)
            {
                return $"[{EscapeIdentifier(propertyKey)}] {operation} {prefix} {this.NVarCharPrefix(value)}'{value}' {modifiedSuffix}";
            }

            /// <summary>
            /// Returns "N" when any character is below 32 or above 127, so "café" becomes N'café';
            /// empty and plain ASCII text get no prefix.
            /// </summary>
            private string NVarCharPrefix(string value)
            {
                if (string.IsNullOrEmpty(value))
                {
                    return "";
                }

                var hasNonASCI = value.Any(chr => chr < 32 || chr > 127);
                if (!hasNonASCI)
                {
                    return "";
                }

                // N prefix indicates a unicode string:
                // https://stackoverflow.com/q/7639768/311512
                return "N";
            }

            /// <summary>
            /// Unlike FormatWithoutCast, this adds no N prefix to the literal, because both sides
            /// are converted to castType.
            /// </summary>
            private string FormatWithCast(string propertyKey, string castType, string operation, string prefix, string value, string modifiedSuffix)
            {
                return $"CAST([{EscapeIdentifier(propertyKey)}] as {castType}) {operation} {prefix} CAST('{value}' as {castType}) {modifiedSuffix}";
            }

            /// <summary>
            /// Doubles the closing bracket so the name stays inside [...]; for example, a]b becomes
            /// [a]]b]. A null name stays null.
            /// </summary>
            private static string EscapeIdentifier(string identifier)
            {
                return identifier?.Replace("]", "]]");
            }

            /// <summary>
            /// True only for a non-empty cast name found in databaseDataTypes, ignoring case; an
            /// unknown name such as "string" means no cast.
            /// </summary>
            private bool ShouldCastToDatabaseType()
            {
                return !string.IsNullOrEmpty(this.CastType) && this.databaseDataTypes.ContainsKey(this.CastType);
            }

            /// <summary>
            /// Parses an operator word, ignoring case and surrounding spaces, so " or " gives
            /// OrOperator; null, blank or unknown text defaults to AndOperator.
            /// </summary>
            public static TokenType ToTokenType(string tokenTypeStr)
            {
                if (string.IsNullOrWhiteSpace(tokenTypeStr))
                {
                    return TokenType.AndOperator;
                }

                switch (tokenTypeStr.ToUpper().Trim())
                {
                    case "(":
                        return TokenType.OpenBrace;
                    case ")":
                        return TokenType.CloseBrace;
                    case "AND":
                        return TokenType.AndOperator;
                    case "OR":
                        return TokenType.OrOperator;
                    case "NOT":
                        return TokenType.NotOperator;
                    default:
                        return TokenType.AndOperator;
                }
            }
        }

        #region Nested type: TokenType

        /// <summary>
        /// Kinds of token: five structural ones that render fixed text, and SearchItem, which
        /// renders a column comparison.
        /// </summary>
        public enum TokenType
        {
            OpenBrace,

            CloseBrace,

            AndOperator,

            OrOperator,

            NotOperator,

            SearchItem
        }

        #endregion

        /// <summary>
        /// Set only by the criteria constructor; it is passed to the builder as the operator that
        /// joins items inside the criteria.
        /// </summary>
        private readonly TokenType innerOperatorToken;

        /// <summary>
        /// Both lazies compute on first read and then keep their value, so later edits to Tokens or
        /// EntityName do not change the cached SQL.
        /// </summary>
        private readonly Lazy<string> simpleSqlConditionLazy;

        private readonly Lazy<string> sqlConditionLazy;

        /// <summary>
        /// Every public and internal constructor chains here, so the lazy condition builders always
        /// exist.
        /// </summary>
        private SearchExpression()
        {
            this.simpleSqlConditionLazy = new Lazy<string>(this.GetSimpleSqlCondition);
            this.sqlConditionLazy = new Lazy<string>(this.GetSqlCondition);
        }

        internal SearchExpression(IEnumerable<ExpressionToken> tokens, string entityName, int searchResultLimit, bool isInverted) : this()
        {
            this.EntityName = entityName;
            this.SearchResultLimit = searchResultLimit;
            this.IsInverted = isInverted;
            // Copies the given sequence into a new list, and a null sequence yields an empty list;
            // the token objects themselves are shared.
            this.Tokens = new List<ExpressionToken>(tokens ?? new ExpressionToken[0]);
        }

        /// <summary>
        /// A null criteria produces an expression with no tokens, so both condition properties
        /// return an empty string.
        /// </summary>
        public SearchExpression(SearchCriteria criteria, TokenType innerOperator = TokenType.AndOperator) : this()
        {
            if (criteria == null)
            {
                this.Tokens = new List<ExpressionToken>();
                return;
            }

            // The criteria's own InnerOperator text wins when present; otherwise only OrOperator
            // is kept and any other argument, NotOperator for example, becomes AndOperator.
            this.innerOperatorToken = (criteria.InnerOperator != null)
                                          ? ExpressionToken.ToTokenType(criteria.InnerOperator)
                                          : (innerOperator == TokenType.OrOperator ? TokenType.OrOperator : TokenType.AndOperator);

            this.EntityName = criteria.EntityName;
            this.SearchResultLimit = criteria.SearchResultLimit;
            this.IsInverted = criteria.IsInverted;

            // The builder receives the inner operator for joining items and AndOperator as the
            // outer one, then returns the token list.
            var builder = new SearchExpressionBuilder().Add(criteria, this.innerOperatorToken, TokenType.AndOperator);
            this.Tokens = builder.ToExpressionTokens();
        }

        /// <summary>
        /// Joins two expressions with operatorToken; either side may be null, and IsInverted is
        /// left false.
        /// </summary>
        public SearchExpression(SearchExpression expression1, SearchExpression expression2,
            SearchExpression.TokenType operatorToken = TokenType.AndOperator) : this()
        {
            var builder = new SearchExpressionBuilder().Add(expression1, TokenType.AndOperator).Add(expression2, operatorToken);
            this.Tokens = builder.ToExpressionTokens();
            
            var searchResultLimit1 = expression1?.SearchResultLimit ?? 0;
            var searchResultLimit2 = expression2?.SearchResultLimit ?? 0;

            var limits = new[]{searchResultLimit1, searchResultLimit2};
            // Keeps the smallest positive limit: 50 and 20 give 20, 50 and 0 give 50, and two
            // zeros give 0.
            this.SearchResultLimit = limits.Where(it => it > 0).OrderBy(it => it).FirstOrDefault();            

            // Takes the first non-blank entity name, preferring the left expression.
            if (expression1 != null && !string.IsNullOrWhiteSpace(expression1.EntityName))
            {
                this.EntityName = expression1.EntityName;
            }
            else if (expression2 != null && !string.IsNullOrWhiteSpace(expression2.EntityName))
            {
                this.EntityName = expression2.EntityName;
            }
        }

        /// <summary>
        /// Returns a new expression over a copy of the token list with the inversion flag flipped;
        /// this instance is unchanged.
        /// </summary>
        public SearchExpression Invert()
        {
            return new SearchExpression(this.Tokens, this.EntityName, this.SearchResultLimit, !this.IsInverted);
        }

        public string EntityName
        {
            get;
            set;
        }

        public bool IsInverted
        {
            get;
            set;
        }

        /// <summary>
        /// "NOT" for an inverted expression, otherwise empty; the condition text built below does
        /// not include it.
        /// </summary>
        public string Prefix
        {
            get { return this.IsInverted ? "NOT" : ""; }
        }

        public int SearchResultLimit
        {
            get;
            set;
        }

        /// <summary>
        /// The cached condition with "WHERE " in front, or an empty string when there is nothing to
        /// filter.
        /// </summary>
        public string SqlCondition
        {
            get { return this.sqlConditionLazy.Value; }
        }

        public string SimpleSqlCondition
        {
            get { return this.simpleSqlConditionLazy.Value; }
        }

        /// <summary>
        /// Reads SimpleSqlCondition, which triggers its own lazy computation, so the two stay
        /// consistent.
        /// </summary>
        private string GetSqlCondition()
        {
            if (string.IsNullOrWhiteSpace(this.SimpleSqlCondition))
            {
                return "";
            }

            return $"WHERE {this.SimpleSqlCondition}";
        }

        /// <summary>
        /// With no tokens, the condition is empty; otherwise each token's ToString output is
        /// appended in list order.
        /// </summary>
        private string GetSimpleSqlCondition()
        {
            if (this.Tokens == null || !this.Tokens.Any())
            {
                return "";
            }

            var simpleSqlCondition = this.Tokens.Aggregate(new StringBuilder(),
                (strBuilder, expressionToken) => strBuilder.Append(expressionToken.ToString()));

            // Trims the trailing spaces that suffixes and ESCAPE clauses leave at the end.
            return simpleSqlCondition.ToString().TrimEnd();
        }

        public IList<ExpressionToken> Tokens
        {
            get;
            private set;
        }

        /// <summary>
        /// a | b and a &amp; b delegate to the combining constructor, so the limit and entity-name
        /// rules above apply.
        /// </summary>
        public static SearchExpression operator |(SearchExpression a, SearchExpression b)
        {
            return new SearchExpression(a, b, TokenType.OrOperator);
        }

        public static SearchExpression operator &(SearchExpression a, SearchExpression b)
        {
            return new SearchExpression(a, b, TokenType.AndOperator);
        }
    }
}
