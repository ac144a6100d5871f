/*
 * Loads the control's XAML layout, then binds it to a call queue view model taken from module
 * state.
 */
using System.Windows.Controls;

namespace RenroMex.MasterDashboard.Wpf.Views
{
    /// <summary>
    /// PhoneStatusesView
    /// </summary>
    public partial class PhoneStatusesView : UserControl
    {
        public PhoneStatusesView()
        {
            InitializeComponent();
            // Set after InitializeComponent so the XAML bindings resolve against this model.
            DataContext = Caching.ModuleState.Instance.GetSharedViewModel<ViewModel.CallQueueViewModel>();
        }
    }
}
