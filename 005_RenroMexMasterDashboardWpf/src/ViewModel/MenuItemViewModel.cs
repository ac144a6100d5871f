/*
 * Holds one menu item's command, display name, display order and enabled flag; a new item starts
 * enabled.
 */
namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
    using System.Windows.Input;

    public class MenuItemViewModel : BaseViewModel
    {
        public MenuItemViewModel()
        {
            IsEnabled = true;
        }

        public ICommand Command { get; set; }

        public string DisplayName { get; set; }

        public bool IsEnabled { get; set; }

        public int DisplayOrder { get; set; }
    }
}
