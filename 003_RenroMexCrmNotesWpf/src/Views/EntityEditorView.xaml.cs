/*
 * Code-behind for the entity editor view. It exposes an AccountDisplayName dependency property
 * that defaults to an empty string. The constructor binds it one way to the accountDisplayName
 * text block. It also unchecks the buttonMore toggle when the add button's left mouse button is
 * released.
 */
namespace RenroMex.Crm.Notes.Wpf.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    ///     Interaction logic for EntityEditorView.xaml.
    /// </summary>
    public partial class EntityEditorView
    {
        /// <summary>
        ///     The account display name dependency property.
        /// </summary>
        public static readonly DependencyProperty AccountDisplayNameProperty =
            DependencyProperty.Register(
                AccountDisplayNamePropertyName, 
                typeof(string), 
                typeof(EntityEditorView),
                new UIPropertyMetadata(string.Empty));

        /// <summary>
        ///     The account display name property name.
        /// </summary>
        public const string AccountDisplayNamePropertyName = "AccountDisplayName";

        public EntityEditorView()
        {
            this.InitializeComponent();
            // The binding source is the view itself, so any value set on AccountDisplayName,
            // directly or by a parent binding, appears in the text block.
            this.accountDisplayName.SetBinding(
                TextBlock.TextProperty,
                new Binding
                    {
                        Source = this, 
                        Path = new PropertyPath(AccountDisplayNamePropertyName), 
                        Mode = BindingMode.OneWay
                    });
        }

        /// <summary>
        /// Gets or sets the account display name.
        /// </summary>
        public string AccountDisplayName
        {
            get
            {
                return (string)this.GetValue(AccountDisplayNameProperty);
            }

            set
            {
                this.SetValue(AccountDisplayNameProperty, value);
            }
        }

        /// <summary>
        /// Runs on the tunnelling preview mouse-up, which is raised before the bubbling mouse-up,
        /// and closes the 'more' toggle.
        /// </summary>
        private void BtnAdd_OnPreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.buttonMore.IsChecked = false;
        }
    }
}
