/*
 * Callback-based contract for finding entities with their relations by compound criteria and for
 * saving data and relationship differences, with errors passed to the callbacks.
 */
using System;

using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Relationships;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	public interface INotesManager
	{
		void FindBySimpleCompoundCriteria(SimpleCompoundCriteria criteria, Action<EntitiesWithRelations, Exception> callback);

		void SaveDifferences(Difference dataDiff, Difference<RelationshipInfo> relationshipDiff, Action<Exception> callback);
	}
}
