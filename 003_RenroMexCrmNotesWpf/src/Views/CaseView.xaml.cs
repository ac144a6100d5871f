/*
 * Code-behind for the case user control: it loads the XAML layout, then passes its root and a case
 * setting key to a visibility helper.
 */
namespace RenroMex.Crm.Notes.Wpf.Views
{
    using System.Windows.Controls;

    using RenroMex.Wpf.Infrastructure.Ui;

    /// <summary>
    ///     Interaction logic for CaseView.xaml.
    /// </summary>
    public partial class CaseView : UserControl
    {
        public CaseView()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because LayoutRoot is assigned only when the XAML
            // loads.
            VisibilityHelper.HideFieldsPermanentlyBySetting(this.LayoutRoot, "RenroMex.Crm.Entity.Case.HiddenFields", true, false);
        }
    }
}
