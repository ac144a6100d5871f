using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using RenroMex.Crm.Notes.Wpf.ViewModel.Editor;
using RenroMex.Crm.Notes.Wpf.Views;
using RenroMex.Kernel.Domain;
using RenroMex.Kernel.Relationships;
using RenroMex.MasterDashboard.Wpf.ViewModel;
using RenroMex.Portal.Security.Wpf.ViewModel;
using RenroMex.Wpf.Infrastructure;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Mvvm;
using RenroMex.Wpf.Infrastructure.Settings;
using GalaSoft.MvvmLight.Messaging;
using Forms = System.Windows.Forms;
using MasterDashboardState = RenroMex.MasterDashboard.Wpf.Caching.ModuleState;

namespace RenroMex.MasterDashboard.Wpf
{
    /// <summary>
    /// The program: a tray icon with the master dashboard's menu, no main window.
    /// </summary>
    public class App : BaseApplication
    {
        private Forms.NotifyIcon trayIcon;
        private Action balloonCallback;

        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void ApplicationStartup(object sender, StartupEventArgs e)
        {
            ApplicationState.Instance.UserSettings = new ApplicationSettings(Wpf.Properties.Settings.Default);
            RegisterReceivers();
            RegisterOpeners();

            // Creating the master dashboard state wakes the five other module states.
            ModuleStateBase<MasterDashboardState, Model.IRepositoryFactory>.Initialize();
            var state = MasterDashboardState.Instance;
            // Every module gets its host from the "HostUri" setting.
            state.Reset();

            // These view models listen to messages from their constructors.
            state.GetSharedViewModel<CallListenerViewModel>();
            var integration = state.GetSharedViewModel<IntegrationViewModel>();
            state.GetSharedViewModel<UpdaterViewModel>().StartCheckingForUpdates();
            ShowTrayIcon(state.GetSharedViewModel<ContextMenuViewModel>());

            var authentication = state.SecurityModuleState.GetSharedViewModel<AuthenticationViewModel>();
            if (authentication.AutoLoginCommand.CanExecute(null))
                integration.TryAutoLogin();
            else
                authentication.ShowWindow();
        }

        protected override void ApplicationExit(object sender, ExitEventArgs e)
        {
            if (trayIcon != null)
                trayIcon.Dispose();
        }

        private void RegisterReceivers()
        {
            Messenger.Default.Register<BalloonMessage>(this, ShowBalloon);
            Messenger.Default.Register<ModalMessage<ExceptionViewModel>>(this, msg =>
            {
                var viewModel = msg.ViewModel;
                MessageBox.Show(viewModel.Message, viewModel.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                if (msg.Callback != null)
                    msg.Callback(true, viewModel);
            });
            // Editors are shown in windows, so closing a "tab" closes the window that holds it; an
            // editor hidden before its window showed has none, and leaves the editor stack here.
            Messenger.Default.Register<CloseTabMessage>(this, msg =>
            {
                foreach (var window in Windows.OfType<Window>().Where(it => it.Tag == msg.Tag || it.DataContext == msg.Tag).ToList())
                    window.Close();
                var editor = msg.Tag as FollowupEditorViewModel;
                if (editor != null)
                    EditorStack.Editors.Remove(editor);
            });
        }

        /// <summary>
        /// Entities, entity infos and requests for new entities open in a follow-up editor window;
        /// accounts are opened by the accounts module itself.
        /// </summary>
        private void RegisterOpeners()
        {
            var state = ApplicationState.Instance;
            state.RegisterOpener<EntityInfo>(info => OpenEditor(editor => editor.EditEntityInfo(info)));
            state.RegisterOpener<EntityInfoHolder>(entity => OpenEditor(editor => editor.EditObject(entity)));
            state.RegisterOpener<CreateEntityRequest>(request => OpenEditor(editor => editor.CreateEntity(request)));
        }

        private static FollowupEditorStackViewModel EditorStack
        {
            get { return Crm.Notes.Wpf.Caching.ModuleState.Instance.GetSharedViewModel<FollowupEditorStackViewModel>(); }
        }

        private void OpenEditor(Action<FollowupEditorViewModel> load)
        {
            var editor = new FollowupEditorViewModel();
            EditorStack.Editors.Add(editor);
            Window window = null;
            // The editor becomes visible once its item is ready (for an entity info, after the
            // asynchronous load), and its window shows then.
            editor.PropertyChanged += (s, ea) =>
            {
                if (ea.PropertyName != "IsVisible" || !editor.IsVisible || window != null)
                    return;
                window = new Window { Title = "RenroMex", Tag = editor, Content = new EntityEditorView { DataContext = editor }, SizeToContent = SizeToContent.WidthAndHeight };
                window.Closed += (s2, ea2) => EditorStack.Editors.Remove(editor);
                window.Show();
            };
            // The opener's options live only during this call, so the editor reads them here.
            load(editor);
        }

        private void ShowTrayIcon(ContextMenuViewModel menu)
        {
            trayIcon = new Forms.NotifyIcon { Icon = SystemIcons.Application, Text = "RenroMex", Visible = true };
            trayIcon.BalloonTipClicked += (s, ea) =>
            {
                if (balloonCallback != null)
                    balloonCallback();
            };
            trayIcon.DoubleClick += (s, ea) =>
            {
                var open = menu.Items.FirstOrDefault(it => it.DisplayName == "Open" || it.DisplayName == "Login");
                if (open != null)
                    open.Command.Execute(null);
            };
            FillTrayMenu(menu);
            // The menu's items change with the login state.
            menu.PropertyChanged += (s, ea) =>
            {
                if (ea.PropertyName == "Items")
                    Dispatcher.BeginInvoke((Action)(() => FillTrayMenu(menu)));
            };
        }

        private void FillTrayMenu(ContextMenuViewModel menu)
        {
            var strip = new Forms.ContextMenuStrip();
            foreach (var item in menu.Items)
            {
                var command = item.Command;
                strip.Items.Add(item.DisplayName, null, (s, ea) => command.Execute(null));
            }
            var old = trayIcon.ContextMenuStrip;
            trayIcon.ContextMenuStrip = strip;
            if (old != null)
                old.Dispose();
        }

        private void ShowBalloon(BalloonMessage msg)
        {
            Dispatcher.BeginInvoke((Action)(() =>
            {
                if (trayIcon == null)
                    return;
                balloonCallback = msg.Callback;
                var icon = msg.MessageSeverity == BalloonMessage.Severity.Error ? Forms.ToolTipIcon.Error
                    : msg.MessageSeverity == BalloonMessage.Severity.Warning ? Forms.ToolTipIcon.Warning
                    : msg.MessageSeverity == BalloonMessage.Severity.Information ? Forms.ToolTipIcon.Info
                    : Forms.ToolTipIcon.None;
                var title = string.IsNullOrEmpty(msg.Title) ? "RenroMex" : msg.Title;
                // A balloon's text may not be empty: an error before content is loaded has none.
                trayIcon.ShowBalloonTip(5000, title, string.IsNullOrEmpty(msg.Message) ? msg.MessageSeverity.ToString() : msg.Message, icon);
            }));
        }
    }
}
