/*
 * Code-behind for the alert user control: it loads the XAML layout, then passes its root and an
 * alert setting key to a visibility helper.
 */
namespace RenroMex.Crm.Notes.Wpf.Views
{
    using System.Windows.Controls;

    using RenroMex.Wpf.Infrastructure.Ui;

    /// <summary>
    ///     Interaction logic for AlertView.xaml.
    /// </summary>
    public partial class AlertView : UserControl
    {
        public AlertView()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because LayoutRoot is assigned only when the XAML
            // loads.
            VisibilityHelper.HideFieldsPermanentlyBySetting(this.LayoutRoot, "RenroMex.Crm.Entity.Alert.HiddenFields", true, false);
        }
    }
}
