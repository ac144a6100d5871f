/*
 * Code-behind for the linked entity selector user control; its constructor only loads the
 * XAML-defined layout.
 */
namespace RenroMex.Crm.Notes.Wpf.Views
{
    using System.Windows.Controls;

    /// <summary>
    ///     Interaction logic for LinkedEntitySelector.xaml.
    /// </summary>
    public partial class LinkedEntitySelector : UserControl
    {
        public LinkedEntitySelector()
        {
            this.InitializeComponent();
        }
    }
}
