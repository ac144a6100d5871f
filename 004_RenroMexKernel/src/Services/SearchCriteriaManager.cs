/*
 * Passes criteria lookups, saves and deletes straight through to a criteria repository from the
 * factory. It also parks criteria objects in an optional temporary storage. The manager holds only
 * the factory and the storage. Every persistent call asks the factory for a repository at that
 * moment.
 */
using System;
using System.Collections.Generic;
using RenroMex.Kernel.Repositories;
using RenroMex.Kernel.Search;
using RenroMex.Kernel.Storage;

namespace RenroMex.Kernel.Services
{
	public class SearchCriteriaManager : ISearchCriteriaManager
	{
		/// <summary>
		/// This constructor first runs the single-argument constructor to set the factory, then
		/// sets the storage.
		/// </summary>
		public SearchCriteriaManager(ICommonRepositoryFactory commonRepositoryFactory, ITemporaryStorage temporaryStorage)
			: this(commonRepositoryFactory)
		{
			this.TemporaryStorage = temporaryStorage;
		}

		/// <summary>
		/// Built this way, the manager has no storage, so pushes return Guid.Empty and pops return
		/// null.
		/// </summary>
		public SearchCriteriaManager(
			ICommonRepositoryFactory commonRepositoryFactory)
		{
			this.CommonRepositoryFactory = commonRepositoryFactory;
		}

		#region Repositories

		private ICommonRepositoryFactory CommonRepositoryFactory { get; set; }

		/// <summary>
		/// Calls the factory on every access, so no repository instance is kept by this class.
		/// </summary>
		private ICriteriaRepository CriteriaRepository
		{
			get
			{
				return CommonRepositoryFactory.CreateCriteriaRepository();
			}
		}

		#endregion

		#region ISearchCriteriaManager Members

		public IList<SearchCriteria> FindAllCriteriaByUserId(Guid userId)
		{
			return CriteriaRepository.FindAllCriteriaByUserId(userId);
		}

		public IList<SearchCriteria> FindCriteriaByParameter(SearchCriteriaParameter parameter)
		{
			return CriteriaRepository.FindCriteriaByParameter(parameter);
		}

		public IList<SearchCriteria> FindCriteriaByIds(IList<Guid> criterisIds)
		{
			return CriteriaRepository.FindCriteriaByIds(criterisIds);
		}

		public void SaveCriteria(SearchCriteria criteria)
		{
			CriteriaRepository.SaveCriteria(criteria);
		}

		public void DeleteCriteria(Guid criteriaId)
		{
			CriteriaRepository.DeleteCriteria(criteriaId);
		}

		#endregion

		#region TemporaryStorage

		private ITemporaryStorage TemporaryStorage { get; set; }

		public Guid PushToTemporaryStorage(SearchCriteria obj)
		{
			// Without storage nothing is kept, and Guid.Empty is returned in place of an id.
			if (TemporaryStorage != null)
				return TemporaryStorage.Push(obj);
			return Guid.Empty;
		}

		public SearchCriteria PopFromTemporaryStorage(Guid id)
		{
			// The Pop<T> extension takes the object out and converts it to SearchCriteria. Without
			// storage the result is null.
			if (TemporaryStorage != null)
				return TemporaryStorage.Pop<SearchCriteria>(id);
			return null;
		}

		#endregion
	}
}
