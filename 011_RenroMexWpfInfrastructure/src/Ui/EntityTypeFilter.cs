using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenroMex.Kernel.Relationships;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    /// <Summary>
    /// The activity feed's entity-type filter: one check box for each EntityType of ItemsSource,
    /// showing its DisplayName. Ticking a box adds its Type to Selection and unticking removes it;
    /// then Command runs with CommandParameter, so the view model searches again with the new
    /// selection.
    /// </Summary>
    public class EntityTypeFilter : ItemsControl
    {
        public static readonly DependencyProperty SelectionProperty = DependencyProperty.Register("Selection", typeof(ObservableCollection<string>),
                                                                                                    typeof(EntityTypeFilter), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectionChanged));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand),
                                                                                                  typeof(EntityTypeFilter), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object),
                                                                                                           typeof(EntityTypeFilter), new PropertyMetadata(null));

        /// <summary>
        /// True while the boxes are set from Selection, so that setting them is not taken for a tick.
        /// </summary>
        private bool isUpdatingBoxes;

        public EntityTypeFilter()
        {
            // The types sit side by side; a box shows its type's DisplayName. A view may set its
            // own ItemsPanel, or an ItemTemplate together with an empty DisplayMemberPath.
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            DisplayMemberPath = "DisplayName";
        }

        /// <summary>
        /// The Type keys of the ticked entity types.
        /// </summary>
        public ObservableCollection<string> Selection
        {
            get { return (ObservableCollection<string>)GetValue(SelectionProperty); }
            set { SetValue(SelectionProperty, value); }
        }

        /// <summary>
        /// Run after every tick, when it can execute with CommandParameter.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is CheckBox;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            var box = new CheckBox { Margin = new Thickness(0, 0, 8, 0) };
            box.Checked += OnTicked;
            box.Unchecked += OnTicked;
            return box;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            UpdateBox(element as CheckBox, item as EntityType);
        }

        private static void OnSelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var filter = (EntityTypeFilter)d;
            foreach (var item in filter.Items)
                filter.UpdateBox(filter.ItemContainerGenerator.ContainerFromItem(item) as CheckBox, item as EntityType);
        }

        private void UpdateBox(CheckBox box, EntityType entityType)
        {
            if (box == null || entityType == null)
                return;

            isUpdatingBoxes = true;
            box.IsChecked = Selection != null && Selection.Contains(entityType.Type);
            isUpdatingBoxes = false;
        }

        /// <summary>
        /// Selection is changed in place; a missing one is replaced by a new collection, which a
        /// two-way binding hands to the view model.
        /// </summary>
        private void OnTicked(object sender, RoutedEventArgs e)
        {
            if (isUpdatingBoxes)
                return;

            var box = (CheckBox)sender;
            var entityType = ItemContainerGenerator.ItemFromContainer(box) as EntityType;
            if (entityType == null)
                return;

            var selection = Selection ?? new ObservableCollection<string>();
            if (box.IsChecked == true)
            {
                if (!selection.Contains(entityType.Type))
                    selection.Add(entityType.Type);
            }
            else
            {
                selection.Remove(entityType.Type);
            }

            // Set after the change, so the boxes that OnSelectionChanged sets from it keep this
            // tick.
            if (selection != Selection)
                SetCurrentValue(SelectionProperty, selection);

            var command = Command;
            if (command != null && command.CanExecute(CommandParameter))
                command.Execute(CommandParameter);
        }
    }
}
