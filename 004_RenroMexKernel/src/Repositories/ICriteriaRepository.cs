/*
 * Storage contract for search criteria and their lookup tables.
 */
using System;
using System.Collections.Generic;
using RenroMex.Kernel.Search;

namespace RenroMex.Kernel.Repositories
{
	public interface ICriteriaRepository
	{
		/// <summary>
		/// The first four finders return reference data: the searchable properties, their possible
		/// values, operator values and the criteria operations.
		/// </summary>
		IList<SearchProperty> FindAllSearchProperties();
		IList<SearchPropertyPossibleValue> FindAllSearchPropertyPossibleValues();
		IList<SearchOperatorPossibleValue> FindAllSearchOperatorPossibleValues();
		IDictionary<string, string> FindAllSearchCriteriaOperations();
		/// <summary>
		/// The remaining members find, save and delete criteria by user, parameter or id.
		/// </summary>
		IList<SearchCriteria> FindAllCriteriaByUserId(Guid userId);
		IList<SearchCriteria> FindCriteriaByParameter(SearchCriteriaParameter parameter);
		IList<SearchCriteria> FindCriteriaByIds(IList<Guid> ids);
		void DeleteCriteria(Guid criteriaId);
		void SaveCriteria(SearchCriteria criteria);
	}
}
