/*
 * Keeps received entities in memory, one dictionary per registered entity type keyed by entity Id,
 * along with descriptions that produce an EntityInfo (type name plus Id) for each entity. The
 * constructor registers every known type, and each registration also creates that type's empty
 * cache. Update(Difference) applies removals and then additions under a lock. Lookups go either by
 * EntityInfo, which resolves the type through its string name, or by the generic type argument,
 * and filtered queries return list snapshots.
 */
#region namespaces
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Domain;
using RenroMex.Kernel.Relationships;
using Zalsania.Kernel.Extensions;
using Task = RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Task;
#endregion

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Storages {
	/// <summary>
	/// Cache of entities received from the server, with their descriptions
	/// </summary>
	public class EntityStorageViewModel : BaseViewModel {

		/// <summary>
		/// Outer key is the exact runtime type. An inner dictionary exists for every registered
		/// description, so indexing with a type whose description was found does not throw.
		/// </summary>
		readonly IDictionary<Type, IDictionary<Guid, object>> cachedEntities = new Dictionary<Type, IDictionary<Guid, object>>();
		readonly IDictionary<Type, EntityDescription> entityDescriptions = new Dictionary<Type, EntityDescription>();
		/// <summary>
		/// Indexed by the string that EntityInfo.Type carries, for example "Followup" resolves to
		/// the Followup description.
		/// </summary>
		readonly IDictionary<string, EntityDescription> entityDescriptionsByTypeName = new Dictionary<string, EntityDescription>();

		/// <summary>
		/// Initializes a new instance of the <see cref="EntityStorageViewModel" /> class.
		/// </summary>
		public EntityStorageViewModel() {
			//entity descriptions //
			AddEntityDescription(EntityDescription.Create<Note>("Note", entity => new EntityInfo { Id = entity.Id, Type = "Note" }));
			AddEntityDescription(EntityDescription.Create<SalesCall>("SalesCall", entity => new EntityInfo { Id = entity.Id, Type = "SalesCall" }));
			AddEntityDescription(EntityDescription.Create<Task>("Task", entity => new EntityInfo { Id = entity.Id, Type = "Task" }));
			AddEntityDescription(EntityDescription.Create<Followup>("Followup", entity => new EntityInfo { Id = entity.Id, Type = "Followup" }));
			AddEntityDescription(EntityDescription.Create<Opportunity>("Opportunity", entity => new EntityInfo { Id = entity.Id, Type = "Opportunity" }));
			AddEntityDescription(EntityDescription.Create<Case>("Case", entity => new EntityInfo { Id = entity.Id, Type = "Case" }));
			AddEntityDescription(EntityDescription.Create<Quote>("Quote", entity => new EntityInfo { Id = entity.Id, Type = "Quote" }));
			AddEntityDescription(EntityDescription.Create<Attachment>("Attachment", entity => new EntityInfo { Id = entity.Id, Type = "Attachment" }));
			AddEntityDescription(EntityDescription.Create<RenbeFenWorksheet>("RenbeFenWorksheet", entity => new EntityInfo { Id = entity.Id, Type = "RenbeFenWorksheet" }));
		}

		/// <summary>
		/// Registering a type again replaces its descriptions and also resets its cache to an empty
		/// dictionary, dropping any entities already stored.
		/// </summary>
		void AddEntityDescription(EntityDescription description) {
			entityDescriptions[description.EntityType] = description;
			entityDescriptionsByTypeName[description.Type] = description;
			cachedEntities[description.EntityType] = new Dictionary<Guid, object>();
		}

		EntityDescription GetEntityDescriptionByTypeName(string type) {
			return entityDescriptionsByTypeName.SafeGetValue(type);
		}

		EntityDescription GetEntityDescriptionByType(Type type) {
			return entityDescriptions.SafeGetValue(type);
		}

		/// <summary>
		/// Gets the by entity info.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <returns></returns>
		public object GetByEntityInfo(EntityInfo info) {
			if (info == null) {
				return null;
			}

			// For example, info {Type="Task", Id=g} resolves to the Task description and then to
			// the Task cache, giving the entry stored under g, or null if there is none.
			EntityDescription description = GetEntityDescriptionByTypeName(info.Type);
			if (description == null) {
				return null;
			}
			IDictionary<Guid, object> cached = cachedEntities[description.EntityType];
			object value;
			if (!cached.TryGetValue(info.Id, out value)) {
				return null;
			}
			return value;
		}

		/// <summary>
		/// Gets the by an id.
		/// </summary>
		/// <type name="T">Entity type.</type>
		/// <param name="id">entity ID</param>
		/// <returns></returns>
		public T GetById<T>(Guid id) where T : class {
			EntityDescription description = GetEntityDescriptionByType(typeof(T));
			if (description == null) {
				return null;
			}
			IDictionary<Guid, object> cached = cachedEntities[description.EntityType];
			object value;
			if (!cached.TryGetValue(id, out value)) {
				return null;
			}
			// If the stored object is not a T, the 'as' cast yields null rather than throwing.
			return value as T;
		}

		/// <summary>
		/// Gets the entity info.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <returns></returns>
		public EntityInfo GetEntityInfo(object entity) {
			if (entity == null) {
				return null;
			}

			// The lookup uses the exact runtime type, so an instance of a subclass of a registered
			// type gets no description and yields null.
			EntityDescription description = GetEntityDescriptionByType(entity.GetType());
			if (description == null) {
				return null;
			}
			return description.GetInfo(entity);
		}

		void Update(IEnumerable<object> items) {
			if (items == null) {
				return;
			}
			// Null items are skipped, and items are grouped by runtime type. A group whose type
			// has no description is ignored without error.
			foreach (var group in items.Where(it => it != null).GroupBy(it => it.GetType())) {
				Type type = group.Key;
				EntityDescription entityDescription = GetEntityDescriptionByType(type);
				if (entityDescription != null) {
					IDictionary<Guid, object> cached = cachedEntities[type];
					// Items whose description returns no info are skipped. Two items with the same
					// Id overwrite each other, and the later one in the sequence wins.
					foreach (var values in group.Select(o => new { info = entityDescription.GetInfo(o), value = o }).Where(it => it.info != null)) {
						cached[values.info.Id] = values.value;
					}
				}
			}
		}

		void Delete(IEnumerable<object> items) {
			if (items == null) {
				return;
			}
			foreach (var group in items.Where(it => it != null).GroupBy(it => it.GetType())) {
				Type type = group.Key;
				EntityDescription entityDescription = GetEntityDescriptionByType(type);
				if (entityDescription != null) {
					IDictionary<Guid, object> cached = cachedEntities[type];
					// Removal goes only by the Id from the item's info, so the cached instance
					// does not need to be the same object as the one being deleted.
					foreach (Guid id in group.Select(entityDescription.GetInfo).Where(it => it != null).Select(it => it.Id)) {
						cached.Remove(id);
					}
				}
			}
		}

		/// <summary>
		///  Updates the specified update.
		/// </summary>
		/// <param name="update">The update.</param>
		public void Update(Difference update) {
			// Deleting before adding means an entity present in both lists stays cached with the
			// value from ToAdd. Reversing the order would remove it.
			lock (cachedEntities) {
				Delete(update.ToDelete);
				Update(update.ToAdd);
			}
		}

		/// <summary>
		/// Gets the item info by filter.
		/// </summary>
		/// <type name="T"></type>
		/// <param name="filter">The filter.</param>
		/// <returns></returns>
		public IEnumerable<EntityInfo> GetEntityInfoByFilter<T>(Func<T, bool> filter) {
			EntityDescription description = GetEntityDescriptionByType(typeof(T));
			if (description == null) {
				return new List<EntityInfo>();
			}
			IEnumerable<T> entities = GetEntities(filter);
			// The filtered entities are turned into infos through the same description and
			// collected into a list. An unregistered T yields an empty list instead.
			return entities.Cast<object>().Select(description.GetInfo).ToList();

		}

		/// <summary>
		/// Gets the entities.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <returns></returns>
		public IEnumerable<T> GetEntities<T>(Func<T, bool> filter = null) {
			EntityDescription description = GetEntityDescriptionByType(typeof(T));
			if (description == null) {return new List<T>();
			}
			IDictionary<Guid, object> cached = cachedEntities[typeof(T)];

			// OfType keeps only values that are T. ToList returns a copy, so later cache updates
			// do not change a result that has already been returned.
			IEnumerable<T> result = cached.Values.OfType<T>();
			if (filter != null) {
				return result.Where(filter).ToList();
			}
			return result.ToList();
		}

	}

	/// <summary>
	/// Object exchange list
	/// </summary>
	/// <typeparam name="T">entity type</typeparam>
	public class UpdateBatch<T> {
		/// <summary>
		/// list of added
		/// </summary>
		public ObservableCollection<T> ToAdd { get; set; }

		/// <summary>
		/// list of deleted
		/// </summary>
		public ObservableCollection<T> ToDelete { get; set; }
	}

	/// <summary>
	/// List of data exchange
	/// </summary>
	public class UpdateBatch : UpdateBatch<object> {
	}
}
