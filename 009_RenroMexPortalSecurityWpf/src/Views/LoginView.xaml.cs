/*
 * Code-behind for the login window. It localizes its labels from the Language user setting and
 * localizes them again on each LanguageChangedMessage. The typed password reaches the OK button's
 * command as CommandParameter on every change, and pressing Return runs the command directly and
 * closes the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Portal.Security.Wpf.Views {
   public partial class LoginView {
      public LoginView() {
         InitializeComponent();
         Localize(ApplicationState.Instance.UserSettings.SafeGetValue("Language", (string)null));
         Activated += OnActivated;
         // Marking the key as handled keeps Return from being processed further once the login
         // command runs.
         this.passwordBox.KeyDown += (s, ea) => {
             if (ea.Key != Key.Return)
                 return;
             ea.Handled = true;
             okButton.Command.Execute(passwordBox.Password);
             Close();
         };
         this.passwordBox.PasswordChanged += delegate
         {
             // Keeps the button parameter in step with the box, since the password travels as the
             // command parameter.
             okButton.CommandParameter = passwordBox.Password;
         };
         // Allow dynamic refesh on language change.
         Messenger.Default.Register<LanguageChangedMessage>(this, (msg) => { var lang = ApplicationState.Instance.UserSettings.SafeGetValue("Language", (string)null); Localize(lang); });

      }

      private void Localize(string userLanguage)
      {
          // Null, blank or en-us selects English and fr-ca selects French; any other value leaves
          // the current texts unchanged.
          if(string.IsNullOrWhiteSpace(userLanguage) || string.Compare(userLanguage, "en-us", StringComparison.InvariantCultureIgnoreCase) == 0)
          {
              userNameLabel.Content = "Username:";
              passwordBoxLabel.Content = "Password:";
              checkBoxLabel.Content = "Keep me logged in";
              okButton.Content = "Log In";                
              loginFailedLabel.Text = "Login failed. Check your credentials.";
          }

          if (string.Compare(userLanguage, "fr-ca", StringComparison.InvariantCultureIgnoreCase) == 0)
          {
              userNameLabel.Content = "Nom d’utilisateur:";
              passwordBoxLabel.Content = "Mot de passe:";
              checkBoxLabel.Content = "Maintenir la session ouverte";
              okButton.Content = "Ouvrir une session";
              loginFailedLabel.Text = "Échec de la connexion. Vérifiez vos informations d'identification.";
          }         
      }

      private void OnActivated(object s, EventArgs ea) {
        try {
          // Focuses the username box when it is empty and otherwise the password box, so a
          // remembered username lets the user type the password at once.
          if( string.IsNullOrEmpty( userName.Text ) )
             userName.Focus();
          else
             passwordBox.Focus();
        } catch { }
      }

      private void ButtonBase_OnClick( object sender, RoutedEventArgs e ) {
         Close();
      }

      private void CloseButton_Click(object sender, RoutedEventArgs e)
      {
          // The close button shuts down the whole application, not just this window.
          Application.Current.Shutdown();
      }
      private void MinimizeButton_Click(object sender, RoutedEventArgs e)
      {
          WindowState = WindowState.Minimized;
      }

   }
}
