/*
 * Service contract for search criteria.
 */
using System;
using System.Collections.Generic;
using RenroMex.Kernel.Search;

namespace RenroMex.Kernel.Services
{
	/// <summary>
	/// Persistent operations find, save and delete criteria, and a temporary store holds one
	/// criteria object under a Guid.
	/// </summary>
	public interface ISearchCriteriaManager
	{
		IList<SearchCriteria> FindAllCriteriaByUserId(Guid userId);
		IList<SearchCriteria> FindCriteriaByParameter(SearchCriteriaParameter parameter);
		IList<SearchCriteria> FindCriteriaByIds(IList<Guid> criterisIds);
		void SaveCriteria(SearchCriteria criteria);
		void DeleteCriteria(Guid criteriaId);

		/// <summary>
		/// Push returns the Guid that Pop later needs to retrieve the object.
		/// </summary>
		Guid PushToTemporaryStorage(SearchCriteria obj);
		SearchCriteria PopFromTemporaryStorage(Guid id);
	}
}
