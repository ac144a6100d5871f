/*
 * Factory contract that hands out the notes manager and the start-up data loader.
 */
using RenroMex.Kernel;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	public interface IRepositoryFactory
	{
		INotesManager CreateNotesManager();

        INotesBootStrapper CreateNotesBootStrapper();
	}
}
