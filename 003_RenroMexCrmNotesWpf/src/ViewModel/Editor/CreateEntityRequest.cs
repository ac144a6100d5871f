using System.Collections.ObjectModel;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Editor
{
	/// <summary>
	/// Asks for an editor of a new entity; PossibleEntities names the selector keys it may offer.
	/// </summary>
	public class CreateEntityRequest
	{
		public ObservableCollection<string> PossibleEntities { get; set; }
	}
}
