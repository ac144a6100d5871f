/*
 * Code-behind for a user-picking control that keeps its public dependency properties and a private
 * UserSelectorViewModel in step, and maps its expanded and read-only flags to visual states.
 * Changes to VisibleUserGuids and SelectedUserGuids are pushed into the view model by the static
 * callbacks, and the view model's PropertyChanged pushes values back, with the selection
 * reassigned only when the two lists differ. IsExpanded and IsReadOnly changes run
 * ApplyVisualStates, which picks ExpandedMode or CollapsedMode and ReadOnlyMode or EditMode. Style
 * and brush properties are copied straight onto named XAML parts, and Loaded/Unloaded handlers
 * track load state, follow owner-window moves and collapse the control on unload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Zalsania.Kernel.Extensions;
using RenroMex.Kernel.Differences;

using RenroMex.Wpf.Infrastructure.Mvvm.Selector;

using GalaSoft.MvvmLight.Command;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    public partial class UserSelector
    {
        #region static

        /// <summary>
        /// These names serve both to register the dependency properties and as the cases matched
        /// against the view model's PropertyChanged names, so a view model property is mirrored
        /// back only if it carries the same name.
        /// </summary>
        public const string VisibleUserGuidsPropertyName = "VisibleUserGuids";
        public const string SelectedUserGuidsPropertyName = "SelectedUserGuids";
        public const string IsExpandedPropertyName = "IsExpanded";
        public const string IsReadOnlyPropertyName = "IsReadOnly";
        public const string ExpandIconStylePropertyName = "ExpandIconStyle";
        public const string SearchIconStylePropertyName = "SearchIconStyle";
        public const string ExpandedBorderBrushPropertyName = "ExpandedBorderBrush";
        public const string ExpandedBackgroundPropertyName = "ExpandedBackground";
        public const string CollapsedBorderBrushPropertyName = "CollapsedBorderBrush";

        public static readonly DependencyProperty VisibleUserGuidsProperty = DependencyProperty.Register(VisibleUserGuidsPropertyName, typeof(IEnumerable<Guid>), typeof(UserSelector), new PropertyMetadata(null, new PropertyChangedCallback(OnVisibleUserGuidsChangedCallback)));

        public static readonly DependencyProperty SelectedUserGuidsProperty = DependencyProperty.Register(
        SelectedUserGuidsPropertyName, typeof(IList<Guid>), typeof (UserSelector), new PropertyMetadata(new ObservableCollection<Guid>(), OnSelectedUsersChanged));

        /// <summary>
        /// Besides driving visual states through OnIsExpandedChanged, this value is the binding
        /// source of ExpandedPopup.IsOpen set up in the constructor, so it also opens and closes
        /// the popup.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
        IsExpandedPropertyName, typeof(bool), typeof(UserSelector), new PropertyMetadata(false, OnIsExpandedChanged));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
        IsReadOnlyPropertyName, typeof(bool), typeof(UserSelector), new PropertyMetadata(false, OnIsReadonlyChanged));

        public static readonly DependencyProperty ExpandIconStyleProperty =
            DependencyProperty.Register(
                ExpandIconStylePropertyName, typeof(Style), typeof(UserSelector),
                new PropertyMetadata(null, OnExpandIconStyleChangedCallback));


        public static readonly DependencyProperty SearchIconStyleProperty =
         DependencyProperty.Register(
                SearchIconStylePropertyName, typeof(Style), typeof(UserSelector),
                new PropertyMetadata(null, OnSearchIconStyleChangedCallback));


        public static readonly DependencyProperty ExpandedBorderBrushProperty = DependencyProperty.Register(
            ExpandedBorderBrushPropertyName, typeof(Brush), typeof(UserSelector), new PropertyMetadata(null, OnExpandedBorderBrushChangedCallback));

        public static readonly DependencyProperty ExpandedBackgroundProperty = DependencyProperty.Register(
            ExpandedBackgroundPropertyName, typeof(Brush), typeof(UserSelector), new PropertyMetadata(null, OnExpandedBackgroundChangedCallback));

        public static readonly DependencyProperty CollapsedBorderBrushProperty = DependencyProperty.Register(
            CollapsedBorderBrushPropertyName, typeof(Brush), typeof(UserSelector), new PropertyMetadata(null, OnCollapsedBorderBrushChangedCallback));

        /// <summary>
        /// Registered without a change callback; the constructor binds btnOk's Command to it, so
        /// whoever sets this command supplies the action the OK button runs.
        /// </summary>
        public static readonly DependencyProperty OnUserSelectionChangedCommandProperty =
            DependencyProperty.Register("OnUserSelectionChangedCommand", typeof(RelayCommand),
                                        typeof(UserSelector));

        #endregion

        #region fields

        private readonly UserSelectorViewModel userSelectorViewModel;
        /// <summary>
        /// True between Loaded and Unloaded; while it is false, ApplyVisualStates forces the
        /// collapsed state.
        /// </summary>
        private bool isLoaded;
        private Window ownerWindow;

        #endregion

        #region constructors

        public UserSelector()
        {
            userSelectorViewModel = new UserSelectorViewModel();
            // Added before InitializeComponent so the resource already exists while the content
            // from the markup is built.
            Resources.Add("UserSelectorViewModel", userSelectorViewModel);

            UserSelectorViewModel.PropertyChanged += OnModelOnPropertyChanged;
            InitializeComponent();
            // Runs after InitializeComponent because it reads LayoutRoot and switches states on
            // the parts just created; isLoaded is still false here, so the control starts in
            // CollapsedMode whatever IsExpanded holds.
            ApplyVisualStates(false);

            // Unloaded handlers run in the order they are added: view model cleanup, then the
            // isLoaded reset, the window unsubscription and finally the collapse.
            Unloaded += (s, e) =>
            {
                UserSelectorViewModel.Cleanup();
            };

            btnOk.SetBinding(ButtonBase.CommandProperty, new Binding()
            {
                Source = this,
                Path = new PropertyPath("OnUserSelectionChangedCommand"),
                Mode = BindingMode.TwoWay
            }); 

            ExpandedPopup.SetBinding(Popup.IsOpenProperty, new Binding()
            {
                Source = this,
                Path = new PropertyPath(IsExpandedPropertyName)
            });

            Loaded += (s, ea) =>
            {
                // Window.GetWindow returns null when the control is not inside a Window, and then
                // no move tracking is set up. The window is kept for Unloaded, where the control is
                // already detached and Window.GetWindow no longer finds it.
                ownerWindow = Window.GetWindow(this);
                if (ownerWindow != null)
                    ownerWindow.LocationChanged += OnWindowLocationChanged;
            };

            // Keeps the popup content exactly as wide as the search border's rendered width each
            // time that border is resized.
            BorderSearch.SizeChanged += (s, ea) =>
            {
                ExpandedContainer.Width = BorderSearch.ActualWidth;
            };

            Loaded += (s, ea) =>
            {
                isLoaded = true;
            };

            Unloaded += (s, ea) =>
            {
                isLoaded = false;
            };

            Unloaded += (s, ea) =>
            {
                if (ownerWindow != null)
                    ownerWindow.LocationChanged -= OnWindowLocationChanged;
            };

            Unloaded += (s, ea) =>
            {
                // Leaves the visual state collapsed without animating; IsExpanded itself is not
                // changed here.
                Expand(false, false);
            };
            
        }

        /// <summary>
        /// A Popup does not follow its owner window when the window moves; changing
        /// HorizontalOffset makes it recompute its placement, and the +1/-1 pair leaves the offset
        /// where it was.
        /// </summary>
        void OnWindowLocationChanged(object s1, EventArgs ea1)
        {
            ExpandedPopup.HorizontalOffset += 1f;
            ExpandedPopup.HorizontalOffset -= 1f;
        }

        #endregion

        #region properties

        public RelayCommand OnUserSelectionChangedCommand
        {
            get { return (RelayCommand) GetValue(OnUserSelectionChangedCommandProperty); }
            set { SetValue(OnUserSelectionChangedCommandProperty, value); }
        }

        public IEnumerable<Guid> VisibleUserGuids
        {
            get { return (IEnumerable<Guid>) GetValue(VisibleUserGuidsProperty); }
            set { SetValue(VisibleUserGuidsProperty, value); }
        }

        /// <summary>
        /// A plain CLR property forwarded to the view model, so XAML can set it but cannot bind to
        /// it as a target.
        /// </summary>
        public string UserSettingKeyForVisibleUsers
        {
            get { return UserSelectorViewModel.UserSettingKeyForVisibleUsers; }
            set { UserSelectorViewModel.UserSettingKeyForVisibleUsers = value; }
        }

        private UserSelectorViewModel UserSelectorViewModel
        {
            get { return userSelectorViewModel; }
        }

        public IList<Guid> SelectedUserGuids
        {
            get { return (IList<Guid>) GetValue(SelectedUserGuidsProperty); }
            set { SetValue(SelectedUserGuidsProperty, value); }
        }

        public bool IsExpanded
        {
            get { return (bool) GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool) GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public Style ExpandIconStyle
        {
            get { return (Style) GetValue(ExpandIconStyleProperty); }
            set { SetValue(ExpandIconStyleProperty, value); }
        }


        public Style SearchIconStyle
        {
            get { return (Style)GetValue(SearchIconStyleProperty); }
            set { SetValue(SearchIconStyleProperty, value); }
        }


        public Brush ExpandedBorderBrush
        {
            get { return (Brush) GetValue(ExpandedBorderBrushProperty); }
            set { SetValue(ExpandedBorderBrushProperty, value); }
        }

        public Brush ExpandedBackground
        {
            get { return (Brush) GetValue(ExpandedBackgroundProperty); }
            set { SetValue(ExpandedBackgroundProperty, value); }
        }

        public Brush CollapsedBorderBrush
        {
            get { return (Brush) GetValue(CollapsedBorderBrushProperty); }
            set { SetValue(CollapsedBorderBrushProperty, value); }
        }

        #endregion

        #region methods

        void ApplyVisualStates(bool useTransitions)
        {
            // Transitions are used only when requested and both the control and LayoutRoot are
            // visible; for example, a change while the control is Collapsed switches states
            // instantly.
            useTransitions = useTransitions && Visibility == Visibility.Visible && LayoutRoot.Visibility == Visibility.Visible;
            Expand(IsExpanded, useTransitions);
            MakeReadonly(IsReadOnly, useTransitions);
            // Forces CollapsedMode without transitions before the control is loaded, even when
            // IsExpanded is true: with IsExpanded=true and isLoaded=false, the control first
            // enters ExpandedMode and then immediately CollapsedMode.
            if (!IsExpanded || !isLoaded)
                Expand(false, false);
        }

        void Expand(bool shouldExpand = true, bool useTransitions = true)
        {
            // The names must match visual states defined for this control; GoToState returns false
            // and changes nothing when a name is not found.
            VisualStateManager.GoToState(this, shouldExpand ? "ExpandedMode" : "CollapsedMode", useTransitions);
        }

        void MakeReadonly(bool toReadonly = true, bool useTransitions = true)
        {
            VisualStateManager.GoToState(this, toReadonly ? "ReadOnlyMode" : "EditMode", useTransitions);
        }

        #endregion

        #region eventhandlers

        /// <summary>
        /// Mirrors view model changes back onto the dependency properties, so bindings on the
        /// control see selections, visible users and expansion made inside the view model.
        /// </summary>
        void OnModelOnPropertyChanged(object s, PropertyChangedEventArgs ea)
        {
            switch (ea.PropertyName)
            {
                case SelectedUserGuidsPropertyName:
                    // When the calculated difference between the control's list and the view
                    // model's is empty, nothing is written, which keeps the round trip through
                    // OnSelectedUsersChanged from repeating.
                    var difference = Difference<Guid>.Calculate(SelectedUserGuids, UserSelectorViewModel.SelectedUserGuids);
                    if (difference.IsEmpty)
                        return;
                    // Assigning a new collection raises OnSelectedUsersChanged, which hands it to
                    // the view model in turn.
                    SelectedUserGuids = UserSelectorViewModel.SelectedUserGuids.ToObservableCollection();
                    break;
                case VisibleUserGuidsPropertyName:
                    VisibleUserGuids = UserSelectorViewModel.VisibleUserGuids;
                    break;
                case IsExpandedPropertyName:
                    // Setting IsExpanded runs OnIsExpandedChanged, which reapplies the visual
                    // states and, through the binding, opens or closes the popup.
                    IsExpanded = UserSelectorViewModel.IsExpanded;
                    break;
            }

        }
        #endregion

        #region Static callbacks

        /// <summary>
        /// Passes the new sequence to the view model, null included, since the as cast yields null
        /// for a null value.
        /// </summary>
        static void OnVisibleUserGuidsChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var resourceDictionaryContainer = d as UserSelector;
            if (resourceDictionaryContainer != null)
                resourceDictionaryContainer.UserSelectorViewModel.VisibleUserGuids = e.NewValue as IEnumerable<Guid>;
        }

        static void OnSelectedUsersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var resourceDictionaryContainer = d as UserSelector;
            if (resourceDictionaryContainer != null)
                resourceDictionaryContainer.UserSelectorViewModel.SelectedUserGuids = e.NewValue as IList<Guid>;
        }

        static void OnIsExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userselector = d as UserSelector;
            if (userselector == null)
                return;

            // Reapplies both state groups, not only expansion, so the read-only and expansion
            // states are always set together.
            userselector.ApplyVisualStates(useTransitions:true);
        }

        static void OnIsReadonlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userselector = d as UserSelector;
            if (userselector == null)
                return;

            userselector.ApplyVisualStates(useTransitions: true);
        }


        /// <summary>
        /// The style goes directly onto the ExpandIcon part, replacing its current style; a null
        /// value clears it.
        /// </summary>
        static void OnExpandIconStyleChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var resourceDictionaryContainer = d as UserSelector;
            if (resourceDictionaryContainer != null)
                resourceDictionaryContainer.ExpandIcon.Style = e.NewValue as Style;
        }


        static void OnSearchIconStyleChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var resourceDictionaryContainer = d as UserSelector;
            if (resourceDictionaryContainer != null)
                resourceDictionaryContainer.SearchIcon.Style = e.NewValue as Style;
        }


        /// <summary>
        /// One brush is shared by both the outer border and the search border.
        /// </summary>
        static void OnExpandedBorderBrushChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userSelector = d as UserSelector;
            if (userSelector != null)
            {
                var newValue = e.NewValue as Brush;
                userSelector.BorderAll.BorderBrush = newValue;
                userSelector.BorderSearch.BorderBrush = newValue;
            }
        }

        static void OnExpandedBackgroundChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userSelector = d as UserSelector;
            if (userSelector != null)
                userSelector.ExpandedContainer.Background = e.NewValue as Brush;
        }

        static void OnCollapsedBorderBrushChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var userSelector = d as UserSelector;
            if (userSelector != null)
                userSelector.CollapsedBorder.BorderBrush = e.NewValue as Brush;
        }

        /// <summary>
        /// Collapses by executing the view model's MakeCollapsed command with no parameter; the
        /// control's IsExpanded follows only when the view model reports its own IsExpanded change.
        /// </summary>
        void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            UserSelectorViewModel.MakeCollapsed.Execute(null);
        }

        #endregion

    }

}
