using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Editor
{
	/// <summary>
	/// The open follow-up editors, oldest first.
	/// </summary>
	public class FollowupEditorStackViewModel : BaseViewModel
	{
		private readonly ObservableCollection<FollowupEditorViewModel> editors = new ObservableCollection<FollowupEditorViewModel>();

		public ObservableCollection<FollowupEditorViewModel> Editors
		{
			get { return editors; }
		}

		/// <summary>
		/// The open editors the filter accepts, newest first; the result is a snapshot.
		/// </summary>
		public IEnumerable<FollowupEditorViewModel> FindEditorsByFilter(Func<FollowupEditorViewModel, bool> filter)
		{
			return editors.Reverse().Where(filter).ToList();
		}
	}
}
