/*
 * Preferences window: it loads its XAML through InitializeComponent, then binds to the
 * PreferencesViewModel that the master dashboard's module state hands out as shared.
 */
using System.Windows;
using RenroMex.MasterDashboard.Wpf.Caching;
using RenroMex.MasterDashboard.Wpf.ViewModel;

namespace RenroMex.MasterDashboard.Wpf.Views
{
    /// <summary>
    /// PreferencesView, bound to the shared PreferencesViewModel.
    /// </summary>
    public partial class PreferencesView : Window
    {
        public PreferencesView()
        {
            InitializeComponent();
            DataContext = ModuleState.Instance.GetSharedViewModel<PreferencesViewModel>();
        }
    }
}
