/*
 * Holds the incoming calls shown in a popup and removes each entry after a timeout or a user
 * action. QueueStatus marshals onto the WPF dispatcher. QueueCallSync then replaces any entry for
 * the same phone, and only a status of "call" (case-insensitive) adds a new entry and starts a
 * per-phone DispatcherTimer. Entries leave through that timer, through ClosePopup, or when a call
 * is accepted. Accepting also opens the account window and passes the matching accounts on.
 * callStatuses and dispatcherTimers are kept in step by phone, with a null phone treated as empty,
 * and callStatuses also serves as the lock object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using RenroMex.Crm.Accounts.Wpf.AccountManagerReference;
using RenroMex.Kernel.Security;
using RenroMex.MasterDashboard.Wpf.Capability;
using RenroMex.MasterDashboard.Wpf.Messaging;
using RenroMex.Wpf.Infrastructure;
using GalaSoft.MvvmLight.Command;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight.Threading;

namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
    public class CallQueueViewModel: BaseViewModel
    {
        /// <summary>
        /// Read once at construction from "CallDisappearTimeout", 5 seconds when unset; later
        /// setting changes need a new instance.
        /// </summary>
        private readonly TimeSpan callDisapperTimeout;
        private readonly ObservableCollection<CallStatusViewModel> callStatuses =
            new ObservableCollection<CallStatusViewModel>();
        /// <summary>
        /// At most one timer per phone key; the key is the phone with null mapped to the empty
        /// string.
        /// </summary>
        private readonly Dictionary<string, DispatcherTimer> dispatcherTimers =
            new Dictionary<string, DispatcherTimer>();

        public RelayCommand<Account> OpenAccountCommand
        {
            get;
            private set;
        }

        public RelayCommand<CallStatusViewModel> AcceptCallCommand
        {
            get;
            private set;
        }

        public RelayCommand<CallStatusViewModel> ClosePopupCommand
        {
            get;
            private set;
        }

        public ObservableCollection<CallStatusViewModel> CallStatuses
        {
            get
            {
                return callStatuses;
            }
        }

        public RelayCommand<RoutedEventArgs> MarkHandledCommand
        {
            get;
            private set;
        }

        public CallQueueViewModel()
        {
            AcceptCallCommand = new RelayCommand<CallStatusViewModel>(AcceptCall);
            ClosePopupCommand = new RelayCommand<CallStatusViewModel>(ClosePopup);
            // Bound to the Account overload of AcceptCall, which opens that account directly.
            OpenAccountCommand = new RelayCommand<Account>(AcceptCall);
            MarkHandledCommand = new RelayCommand<RoutedEventArgs>(MarkHandledExecute);
            callDisapperTimeout = UserSettings.SafeGetValue("CallDisappearTimeout", TimeSpan.FromSeconds(5));
        }

        private void MarkHandledExecute(RoutedEventArgs ea)
        {
            // A handled routed event is no longer passed to ordinary handlers further along its
            // route.
            ea.Handled = true;
        }

        private void AcceptCall(CallStatusViewModel callStatus)
        {
            // Only a list with exactly one account is opened directly. Zero or several accounts
            // fall through, and the user then chooses in the account window.
            var account =
                (callStatus.Accounts == null) || (callStatus.Accounts.Count != 1) ?
                null :
                callStatus.Accounts[0];
            if ( account != null )
            {
                AcceptCall(account);
                return;
            }

            lock ( callStatuses )
            {
                // Entries are removed by phone here, while the single-account path removes them by
                // account id.
                RemoveStatusesByPhone(callStatus.Phone);
            }

            // ReSharper disable UnusedVariable

            var account1 = AccountManagerViewModel;

            // ReSharper restore UnusedVariable

            ShowAccountView();
            // With a null or empty list the account window still opens, but no accounts are handed
            // over.
            if ((callStatus.Accounts == null) ||
                !callStatus.Accounts.Any())
            {
                return;
            }
            // Example: a call that matches two accounts passes both to the account manager and
            // opens neither.
            AccountManagerViewModel
                .SetAccounts(callStatus.Accounts);
        }

        private void ClosePopup(CallStatusViewModel callStatus)
        {
            lock ( callStatuses )
            {
                RemoveStatusesByPhone(callStatus.Phone);
            }
        }

        private void AcceptCall(Account account)
        {
            // A null account is ignored, and the queue is left unchanged.
            if ( account == null ) return;

            lock ( callStatuses )
            {
                // Removing by account can clear entries for several phones when the same account
                // id appears under different numbers.
                RemoveStatusesByAccount(account);
            }

            // ReSharper disable UnusedVariable

            var account1 = AccountManagerViewModel;

            // ReSharper restore UnusedVariable

            ShowAccountView();
            Open(account);
        }

        private void RemoveStatusesByAccount(Account account)
        {
            var accountGuid = account.Id;
            // Collects every entry that lists the account id. Their distinct phone keys then
            // locate the timers to stop; phones "A", "A" and "B" give keys A and B.
            var dispatcherTimersToStop = callStatuses
                .Where(it => (it.Accounts != null) && it.Accounts.Any(it1 => it1.Id == accountGuid))
                .ToList();
            var timersKeys = dispatcherTimersToStop
                .Select(it => it.Phone ?? string.Empty)
                .Distinct()
                .ToList();
            foreach ( var callStatus in dispatcherTimersToStop )
            {
                callStatuses.Remove(callStatus);
            }

            foreach ( var timersKey in timersKeys )
            {
                DispatcherTimer timer;
                // A phone without a timer is skipped; the timers of the other phones are still stopped.
                if ( !dispatcherTimers.TryGetValue(timersKey, out timer) ) continue;
                dispatcherTimers.Remove(timersKey);
                if ( (timer != null) && timer.IsEnabled ) timer.Stop();
            }
        }

        private void ShowAccountView()
        {
            MessengerInstance
                .Send(
                    new ShowWindowMessage(
                        "Accounts", 
                        "AccountManagerView"));
        }

        /// <summary>
        /// Removes every entry for the phone, then forgets and stops its timer; when no timer is
        /// registered, only the entries are removed.
        /// </summary>
        private void RemoveStatusesByPhone(string phone)
        {
            // Null and empty numbers are treated as the same empty key.
            var key = phone ?? string.Empty;
            var records = callStatuses
                .Where(it => (it.Phone ?? string.Empty) == key)
                .ToList();
            foreach ( var callStatus in records )
            {
                callStatuses.Remove(callStatus);
            }

            DispatcherTimer timer;
            if ( !dispatcherTimers.TryGetValue(key, out timer) ) return;
            dispatcherTimers.Remove(key);
            if ( (timer != null) && timer.IsEnabled ) timer.Stop();
        }

        public void QueueStatus(CallStatus callStatus)
        {
            var dispatcher = Application.Current.Dispatcher;
            // CheckAccess is false off the UI thread, as with statuses from the VoIP client.
            // BeginInvoke queues the work without making the caller wait.
            if ( !dispatcher.CheckAccess() )
            {
                dispatcher
                    .BeginInvoke(
                        new Action(() => QueueCallSync(callStatus)));
                return;
            }
            QueueCallSync(callStatus);
        }
        
        private void QueueCallSync(CallStatus callStatus)
        {
            lock ( callStatuses )
            {
                // Clearing first keeps at most one entry and one timer per phone. A status other
                // than "call" therefore only clears the phone's popup entry.
                RemoveStatusesByPhone(callStatus.Phone);
                if ( !IsActiveCall(callStatus) ) return;
                // The key uses the same null-to-empty mapping as RemoveStatusesByPhone, while the
                // timer gets the raw phone and that method normalizes it.
                dispatcherTimers[callStatus.Phone ?? string.Empty] = CreateTimer(callStatus.Phone);
                callStatuses.Add(new CallStatusViewModel(callStatus));
                ShowPopup();
            }
        }

        private void ShowPopup()
        {
            MessengerInstance
                .Send(
                    new ShowCallQueueMessage());
        }

        private static bool IsActiveCall(CallStatus callStatus)
        {
            // Only "call", in any letter case, counts as an active call.
            return string.Equals(
                "call",
                callStatus.Status,
                StringComparison.InvariantCultureIgnoreCase);
        }

        private DispatcherTimer CreateTimer(string phone)
        {
            var timer =
                new DispatcherTimer
                {
                    Interval = callDisapperTimeout
                };
            // Stopping inside Tick makes the timer fire once. Example: with 5 seconds, an entry
            // vanishes 5 s after the last "call" status for its number, and a newer status
            // restarts the countdown because the old timer is stopped.
            timer.Tick += (o, e) =>
                          {
                              timer.Stop();
                              RemoveStatusesByPhone(phone);
                          };
            timer.Start();
            return timer;
        }
    }
}
