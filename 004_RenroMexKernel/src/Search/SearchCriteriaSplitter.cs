/*
 * Breaks one search into separate searches per entity, grouping items by the dotted prefix of
 * their property keys. Split runs ExtractSubCriteria on each item, which drops items whose prefix
 * is not an allowed key, then builds one criteria per group. Items with no dot fall under the
 * default key, which is always added to the allowed keys.
 */
namespace RenroMex.Kernel.Search
{
    using System;
    using System.Collections.Generic;

    using Zalsania.Kernel.Extensions;

    using System.Linq;

    public class SearchCriteriaSplitter
    {
        private readonly IList<string> allowedKeys;

        public SearchCriteriaSplitter(IList<string> allowedKeys, string defaultKey, bool shouldKeepItemTypes)
        {
            // A null key list becomes an empty copy, and the default key is then added, so items
            // without a dot can always pass validation.
            this.allowedKeys = new List<string>(allowedKeys ?? new string[] { });
            this.DefaultKey = defaultKey;
            if (!this.AllowedKeys.Contains(defaultKey))
            {
                this.AllowedKeys.Add(defaultKey);
            }

            this.ShouldKeepItemTypes = shouldKeepItemTypes;
        }

        private IList<string> AllowedKeys
        {
            get { return this.allowedKeys; }
        }

        private string DefaultKey { get; set; }

        /// <summary>
        /// Example: allowed keys "Order" and default "Customer", items "Name", "Order.Total",
        /// "Invoice.Id" give a "Customer" entry with Name and an "Order" entry with Total;
        /// "Invoice.Id" is dropped.
        /// </summary>
        public IDictionary<string, SearchCriteria> Split(SearchCriteria criteria)
        {
            var tempCriteria = new Dictionary<string, SearchCriteria>();
            var mapEntityCriteria = new Dictionary<string, IList<SearchCriteriaItem>>();
            
            foreach (var criteriaItem in criteria.CriteriaItems ?? Enumerable.Empty<SearchCriteriaItem>())
            {
                this.ExtractSubCriteria(mapEntityCriteria, criteriaItem);
            }

            // The default entry is always present, so the result has at least one criteria even
            // when no items are given.
            if (!mapEntityCriteria.ContainsKey(this.DefaultKey))
            {
                mapEntityCriteria[this.DefaultKey] = new List<SearchCriteriaItem>();
            }

            foreach (var entityCriteria in mapEntityCriteria)
            {
                // Only the limit, inner operator and user id are copied; DisplayName, Settings,
                // IsInverted and Hints are not carried into the parts.
                var sc = new SearchCriteria
                {
                    SearchResultLimit = criteria.SearchResultLimit,
                    EntityName = entityCriteria.Key == this.DefaultKey ? criteria.EntityName : entityCriteria.Key,
                    InnerOperator = criteria.InnerOperator,
                    CriteriaItems = entityCriteria.Value,
                    UserId = criteria.UserId
                };

                tempCriteria[entityCriteria.Key] = sc;
            }

            return tempCriteria;
        }

        private void ExtractSubCriteria(IDictionary<string, IList<SearchCriteriaItem>> mapEntityCriteria, SearchCriteriaItem item)
        {
            // "Order.Line.Qty" splits into three segments; empty segments are removed, so a key
            // like "." yields none and the item is skipped.
            var split = item.PropertyKey.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            if (split.Length <= 0) return;

            var propertyKey = split.LastOrDefault();
            if (string.IsNullOrEmpty(propertyKey)) return;

            var entityKey = this.DefaultKey;
            if (split.Length > 1) 
            {
                // Every segment but the last forms the entity key, so the example above maps to
                // "Order.Line".
                entityKey = string.Join(".", split.Take(split.Length - 1));
            }

            // Items for entity keys outside the allowed list are dropped without notice.
            if (!this.ValidateKey(entityKey)) return;

            var listToAddCriteria = mapEntityCriteria.SafeGetValue(entityKey, null);
            if (ReferenceEquals(listToAddCriteria, null))
            {
                listToAddCriteria = new List<SearchCriteriaItem>();
                mapEntityCriteria[entityKey] = listToAddCriteria;
            }

            // The copy keeps only the last key segment; CriteriaItemGuid and DisplayName are not
            // copied.
            var filteredItem = new SearchCriteriaItem
                               {
                                   Operation = item.Operation,
                                   PropertyKey = propertyKey,
                                   Type = this.ShouldKeepItemTypes ? item.Type : null,
                                   Value = item.Value
                               };

            listToAddCriteria.Add(filteredItem);
        }

        private bool ShouldKeepItemTypes { get; set; }

        private bool ValidateKey(string key)
        {
            return this.AllowedKeys.Contains(key);
        }
    }
}
