namespace RenroMex.Crm.Notes.Wpf.Views
{
    using System.Windows.Controls;

    /// <summary>
    ///     Interaction logic for EntityListView.xaml.
    /// </summary>
    public partial class EntityListView : UserControl
    {
        public EntityListView()
        {
            // Loads the XAML layout; this view adds no code-behind logic.
            this.InitializeComponent();
        }
    }
}
