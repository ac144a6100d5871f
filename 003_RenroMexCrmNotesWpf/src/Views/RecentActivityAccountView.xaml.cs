using System.Windows.Controls;

#region

using RenroMex.Crm.Notes.Wpf.Views;

#endregion

namespace RenroMex.Crm.Notes.Wpf.Views
{
    /// <remarks>
    /// The default WPF constructor takes no arguments, so that containers will be able to find a component in XAML without any configuration.
    /// </remarks>
    public partial class RecentActivityAccountView : UserControl
    {
        public RecentActivityAccountView()
        {
            // No hidden-field setting is applied here; this layout names no root grid.
            InitializeComponent();
        }
    }
}
