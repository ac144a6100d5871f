/*
 * Drives login, auto-login and logout through IAuthenticationManager callbacks, with UserGuid as
 * the signed-in state and Guid.Empty meaning signed out. Each login path ends in the parameterless
 * OnLoggedIn, which broadcasts LoginMessage or LogoutMessage. The view model is itself registered
 * for LoginMessage, so a non-empty guid starts a background ping task and an empty one cancels it.
 * The stored UserName and Password settings let AutoLoginCommand sign in without the window. A
 * HostChangedMessage drops the current profile and retries that path before falling back to the
 * login window.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RenroMex.Portal.Security.Wpf.Model;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight.Command;

namespace RenroMex.Portal.Security.Wpf.ViewModel {
   public class AuthenticationViewModel : BaseViewModel {      
      #region Fields

      private bool isPersistent;
      private readonly object lockObject = new object();
      /// <summary>
      /// Cancels the running ping task; it is null when no ping is running and is replaced only by
      /// StartPingExecute and StopPingExecute.
      /// </summary>
      private CancellationTokenSource pingTaskCancel;
      private Guid userGuid;
      private string username;
      /// <summary>
      /// Set by an interactive login or a host change; until then a failed auto-login sends
      /// LogoutMessage without opening the login window.
      /// </summary>
      private bool shouldShowWindowOnFailedLogin;
      private bool isCredentialsInvalid;

      #endregion

      #region Properties      

      public RelayCommand AutoLoginCommand { get; private set; }

      public bool IsPersistent {
         get { return isPersistent; }
         set { Set(() => IsPersistent, ref isPersistent, value); }
      }

      public bool IsCredentialsInvalid
      {
          get { return isCredentialsInvalid; }
          set { Set(() => IsCredentialsInvalid, ref isCredentialsInvalid, value); }
      }

      /// <summary>
      /// Updated from the ping callback only when Ping reports no error, so it marks the last
      /// successful keep-alive.
      /// </summary>
      public DateTime LastPingDateTime { get; private set; }

      public RelayCommand<string> LoginCommand { get; private set; }

      public RelayCommand LogoutCommand { get; private set; }

      public Guid UserGuid {
         get { return userGuid; }
         set {
            // Returns early so that assigning an equal value raises no PropertyChanged.
            if( userGuid == value )
               return;

            userGuid = value;
            RaisePropertyChanged( () => UserGuid );
         }
      }

      public string Username {
         get { return username; }
         set { Set( () => Username, ref username, value ); }
      }

      #endregion

      #region Construction/Destruction/Finalization

      public AuthenticationViewModel() {
         LoginCommand = new RelayCommand<string>( Login );
         LogoutCommand = new RelayCommand( LogoutExecute );
         // Enabled only while both stored credentials are non-empty; Login calls
         // RaiseCanExecuteChanged after rewriting them.
         AutoLoginCommand = new RelayCommand(AutoLoginExecute, CanAutoLogin);

         if( IsInDesignMode ) {
            Username = "username";
         }

         // Marks the stored credential settings as encrypted before any command can read or write
         // them.
         UserSettings.SetEncrypted( new[] { "UserName", "Password" } );  
         RegisterMessages();  
      }

      #endregion

      #region Methods

      private void RegisterMessages() {
         MessengerInstance.Register<HostChangedMessage>( this, OnHostChanged );
         MessengerInstance.Register<LoginMessage>(this, OnLoggedIn);
      }

      private void OnLoggedIn(LoginMessage obj) {
         // An empty guid stands for a failed login, so the ping loop is stopped rather than
         // started.
         if (obj.UserGuid == Guid.Empty) {
            StopPingExecute();
            return;
         }
         StartPingExecute();
      }

      private void OnHostChanged( HostChangedMessage obj ) 
      {
         shouldShowWindowOnFailedLogin = true;

         // Try logging in again?
         if( UserProfile != null ) {
            // Clears the old profile and guid before retrying, so a failed retry ends signed out.
            ApplicationState.UserProfile = null;
            UserGuid = Guid.Empty;
            if( AutoLoginCommand.CanExecute(null) ) {
               AutoLoginCommand.Execute(null);
               return;
            }

            // With no stored credentials, listeners are told of the logout and the user is asked
            // to sign in again.
            MessengerInstance.Send( new LogoutMessage() );
            ShowWindow();
            return;
         }

         ShowWindow();
      }

      // periodically ping the server to keep the server session active
      private void StartPingExecute() {
         // ServerPingTimeout is read once per start with 60 seconds as the default, so a changed
         // value takes effect on the next login.
         var pingInterval = UserSettings.SafeGetValue( "ServerPingTimeout", TimeSpan.FromSeconds( 60.0 ) );         
         pingTaskCancel = new CancellationTokenSource();
         var pingToken = pingTaskCancel.Token;
         var ping = new Task( () => {
            while( true ) {
               // Cancellation is checked before each sleep, so a cancel arriving mid-sleep still
               // lets one more ping go out before the loop ends.
               if( pingToken.IsCancellationRequested )
                  break;

               Thread.Sleep( pingInterval );
               AuthenticationManager.Ping( err => {
                  if( err == null )
                     LastPingDateTime = Now;
               } );
            }
         }, pingToken, TaskCreationOptions.LongRunning );
         ping.Start();
      }

      private void StopPingExecute() {
        // Clearing the field under the lock makes a second call a no-op.
        lock (lockObject)
        {
            var source = pingTaskCancel;
            if (source == null)
                return;

            source.Cancel();
            pingTaskCancel = null;
        }
      }

      private void LogoutExecute() {
         UserGuid = Guid.Empty;
         StopPingExecute();
         MessengerInstance.Send( new LogoutMessage() );

         // The server logout runs with no callback, after the local state has already been
         // cleared.
         AuthenticationManager.Logout( null );
         IsCredentialsInvalid = false;
      }

      private bool CanAutoLogin() {
        var username = UserSettings.SafeGetValue("UserName", (string)null);
        var password = UserSettings.SafeGetValue("Password", (string)null);
        // Both values must be non-empty; Login stores empty strings to turn auto-login off.
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            return false;
        return true;
      }

      private void AutoLoginExecute()
      {
          if (!CanAutoLogin())
              return;

          // Stored credentials exist only after a persistent login, so the flag is restored to
          // match.
          IsPersistent = true;
          var username = UserSettings.SafeGetValue("UserName", (string)null);
          var password = UserSettings.SafeGetValue("Password", (string)null);
          Username = username;
          IsBusy = true;
          // Stops the ping from a previous session; a successful login restarts it through
          // LoginMessage.
          StopPingExecute();
          AuthenticationManager.Login(Username, password, (res, err) =>
              {
                  IsBusy = false;

                  if (err != null) {
                      UserGuid = Guid.Empty;
                      IsCredentialsInvalid = true;
                      OnLoggedIn();
                      return;
                  }

                  // login succeeded
                  UserGuid = res ?? Guid.Empty;
                  OnLoggedIn();
              });
      }

      /// <summary>
      /// Shared ending for both login paths. For example, a null result with no error gives
      /// Guid.Empty, which sends LogoutMessage, opens the window only if
      /// shouldShowWindowOnFailedLogin is set, and marks the credentials invalid.
      /// </summary>
      private void OnLoggedIn() {
         if( UserGuid != Guid.Empty )
            MessengerInstance.Send( new LoginMessage( UserGuid ) );
         else {
            MessengerInstance.Send( new LogoutMessage() );
            if( shouldShowWindowOnFailedLogin )
               ShowWindow();            
         }
         IsCredentialsInvalid = UserGuid == Guid.Empty;
      }

      public void ShowWindow() {
         // Skipped while a login request is in flight.
         if (IsBusy)
            return;

         MessengerInstance.Send(new ShowWindowMessage("Security", "LoginView"));
      }

      private void Login( string password ) {
         IsBusy = true;
         shouldShowWindowOnFailedLogin = true;
         AuthenticationManager.Login( Username, password, ( res, err ) => {
            IsBusy = false;

            var hasValidUserGuidResponse = res ?? Guid.Empty;
            // Stored credentials are wiped on an error, a non-persistent login or an empty guid;
            // for example, IsPersistent false with a valid guid still clears them.
            if (err != null || !IsPersistent || hasValidUserGuidResponse == Guid.Empty)
            {
                // Clear stored credentials.
                UserSettings.SafeSetValue("UserName", "");
                UserSettings.SafeSetValue("Password", "");
                UserSettings.Save();

                AutoLoginCommand.RaiseCanExecuteChanged();
            }

            if (err != null) 
            {
                UserGuid = Guid.Empty;
                OnLoggedIn();
                // The state is reset and listeners are notified before the error is rethrown from
                // the callback.
                throw err;
            }

            // Only a persistent login that returned a guid saves the typed username and password
            // for later auto-login.
            if (IsPersistent && hasValidUserGuidResponse != Guid.Empty)
            {
                UserSettings.SafeSetValue("UserName", Username);
                UserSettings.SafeSetValue("Password", password);
                UserSettings.Save();

                AutoLoginCommand.RaiseCanExecuteChanged();
            }  

            UserGuid = hasValidUserGuidResponse;
            OnLoggedIn();
         });
      }

      #endregion
   }
}
