/*
 * Derives links between entities from a list of allowed relationship types. CreateRelationships
 * pairs every entity of one list with every entity of another. The list-based Diff reduces a main
 * entity's existing relationships to its distinct partners, compares them with the wanted partners
 * through Difference<EntityInfo>.Calculate and passes the result to the other Diff. That overload
 * maps entities to remove onto existing relationships and entities to add onto new ones, built
 * with the type that GetBestRelationshipType picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using RenroMex.Kernel.Differences;
using Zalsania.Kernel;

namespace RenroMex.Kernel.Relationships
{
    public static class RelationshipExtensions
    {
        public static IList<RelationshipInfo> CreateRelationships(this IEnumerable<EntityInfo> first, IEnumerable<EntityInfo> second)
        {
            // Either list being null gives an empty result.
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
                return new RelationshipInfo[0];

            // The second list is materialized once because it is enumerated again for each first
            // entity; 2 usable first entities and 3 usable second ones give 6 relationships, the
            // first-list entity always in FirstEntity.
            var secondCached = second.Where(it => !EntityInfo.IsNullOrEmpty(it)).ToList();

            return
                first
                .Where(it => !EntityInfo.IsNullOrEmpty(it))
                .SelectMany(firstEntity => secondCached,
                            (firstEntity, secondEntity) => new RelationshipInfo(firstEntity, secondEntity)).ToList();

        }

        public static Difference<RelationshipInfo> Diff(
            this IList<RelationshipInfo> originalRelationships,
            EntityInfo mainEntity,
            Difference<EntityInfo> linkedEntitiesDiff,
            IList<RelationshipType> allowedRelationships,
            bool isDefaultEntitySecond = true)
        {
            // Without a main entity or a non-empty entity difference, nothing is to be added or
            // deleted.
            if (EntityInfo.IsNullOrEmpty(mainEntity) || Difference.IsNullOrEmpty(linkedEntitiesDiff))
                return new Difference<RelationshipInfo>();

            // Keeps only relationships with the main entity at either end, in the order of the
            // original list.
            var originalMainEntityRelationships =
                ReferenceEquals(originalRelationships, null)
                ? new List<RelationshipInfo>()
                : new List<RelationshipInfo>(originalRelationships.Where(rel => rel.FirstEntity == mainEntity || rel.SecondEntity == mainEntity));

            // A relationship is deleted when either of its ends is one of the entities to delete.
            var relationshipToDelete =
                ReferenceEquals(linkedEntitiesDiff.ToDelete, null)
                ? new List<RelationshipInfo>()
                : new List<RelationshipInfo>(originalMainEntityRelationships.Where(rel => linkedEntitiesDiff.ToDelete.Any(
                        entityInfo => rel.FirstEntity == entityInfo || rel.SecondEntity == entityInfo)));

            // Entities to add that already sit at either end of an existing relationship are
            // skipped, Except also removing duplicates; entities whose types no allowed
            // relationship links are dropped, and each remaining one gets a relationship ordered
            // by CreateRelationship.
            var relationshipToAdd =
                (linkedEntitiesDiff.ToAdd ?? Enumerable.Empty<EntityInfo>())
                .Where(entityInfo => !EntityInfo.IsNullOrEmpty(entityInfo))
                .Except(originalMainEntityRelationships.SelectMany(rel => new[] { rel.FirstEntity, rel.SecondEntity }))
                .Select(entityInfo => new { entityInfo, relType = GetBestRelationshipType(allowedRelationships, mainEntity.Type, entityInfo.Type, isDefaultEntitySecond) })
                .Where(t => t.relType != null)
                .Select(t => t.relType.CreateRelationship(mainEntity, t.entityInfo))
                .ToList();

            return new Difference<RelationshipInfo>(relationshipToDelete, relationshipToAdd);
        }

        public static Difference<RelationshipInfo> Diff(
            this IList<RelationshipInfo> originalRelationships,
            EntityInfo mainEntity,
            IList<EntityInfo> linkedEntities,
            IList<RelationshipType> allowedRelationships,
            bool isDefaultEntitySecond = true
            )
        {
            // Only the main entity is required; the other lists may be null.
            if (EntityInfo.IsNullOrEmpty(mainEntity))
                return new Difference<RelationshipInfo>();

            // Each relationship touching the main entity is reduced to its other end, so
            // relationships (M,A), (B,M) and (M,A) give partners A and B; a null original list
            // stays null for Calculate.
            var originalMainEntityRelationships =
                ReferenceEquals(originalRelationships, null)
                ? null
                : originalRelationships
                    .Where(rel => !RelationshipInfo.IsNullOrEmpty(rel) && (rel.FirstEntity == mainEntity || rel.SecondEntity == mainEntity))
                    .Select(rel => rel.FirstEntity == mainEntity ? rel.SecondEntity : rel.FirstEntity)
                    .Where(it => !EntityInfo.IsNullOrEmpty(it))
                    .Distinct()
                    .ToList();

            var diff = Difference<EntityInfo>.Calculate(originalMainEntityRelationships, linkedEntities);

            // The full original list is passed on, and the other overload filters it again by the
            // main entity.
            return Diff(originalRelationships, mainEntity, diff, allowedRelationships, isDefaultEntitySecond);
        }

        /// <summary>
        /// Compares two strings with the invariant culture, ignoring case.
        /// </summary>
        static bool Equals(string x, string y)
        {
            return String.Equals(x, y, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Picks the first non-null type, in list order, matching the requested direction: with
        /// isDefaultEntitySecond true, main type "Order" and linked type "Customer" match a type
        /// whose FirstType is "Customer" and SecondType is "Order".
        /// </summary>
        public static RelationshipType GetBestRelationshipType(this IList<RelationshipType> allowedRelationships,
                                                               string mainEntityType, string linkedEntityType, bool isDefaultEntitySecond = true)
        {
            var bestType =
                allowedRelationships.Where(it => !ReferenceEquals(it, null))
                .FirstOrDefault(relType =>
                                isDefaultEntitySecond ? relType.IsSecondType(mainEntityType) && relType.IsFirstType(linkedEntityType) :
                                                        relType.IsFirstType(mainEntityType) && relType.IsSecondType(linkedEntityType));

            if (!ReferenceEquals(bestType, null))
                return bestType;

            // Fallback: any type that links the two types in either direction. Null entries are
            // skipped here.
            return
                allowedRelationships.Where(it => !ReferenceEquals(it, null))
                .FirstOrDefault(relType => (relType.IsSecondType(mainEntityType) && relType.IsFirstType(linkedEntityType)) ||
                                           (relType.IsFirstType(mainEntityType) && relType.IsSecondType(linkedEntityType)));
        }

        /// <summary>
        /// For each type touching the main type, takes the type at its other end, or SecondType
        /// when the main type is FirstType; empty names are dropped and exact duplicates removed.
        /// </summary>
        public static IList<string> GetLinkedTypes(this IList<RelationshipType> allowedRelationships, string mainEntityType)
        {
            return
                allowedRelationships
                .Where(relType => !ReferenceEquals(relType, null) && (relType.IsFirstType(mainEntityType) || relType.IsSecondType(mainEntityType)))
                .Select(relType => relType.IsFirstType(mainEntityType) ? relType.SecondType : relType.FirstType)
                .Where(it=>!String.IsNullOrEmpty(it))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Returns the matching relationship types themselves, without removing duplicates.
        /// </summary>
        public static IList<RelationshipType> GetLinkedRelationshipTypes(this IList<RelationshipType> allowedRelationships, string mainEntityType)
        {
            return
                allowedRelationships
                .Where(relType => !ReferenceEquals(relType, null) && (relType.IsFirstType(mainEntityType) || relType.IsSecondType(mainEntityType)))
                .ToList();
        }
    }
}
