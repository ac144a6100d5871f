using System.Windows.Controls;
using RenroMex.Wpf.Infrastructure.Ui;

#region

#endregion

namespace RenroMex.Crm.Notes.Wpf.Views
{
	/// <remarks>
	/// The default WPF constructor takes no arguments, so that containers will be able to find a component in XAML without any configuration.
	/// </remarks>
	public partial class NoteView : UserControl
	{
        public NoteView()
		{
			InitializeComponent();
            // Runs after InitializeComponent because LayoutRoot is only assigned there; the
            // setting key is the note one.
            VisibilityHelper.HideFieldsPermanentlyBySetting(LayoutRoot, "RenroMex.Crm.Entity.Note.HiddenFields", true, false);
		}
	}
}
