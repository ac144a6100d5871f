/*
 * Gives every master-dashboard view model shortcuts to process-wide module state and to view
 * models shared across modules. ModuleState returns the static ModuleState.Instance, and each
 * per-module state is read from it. Each view model property calls GetSharedViewModel on the state
 * of the module that owns that type. Nothing is stored in this class, so every property read goes
 * back through the module state.
 */
#region

using System.Linq.Expressions;
using GalaSoft.MvvmLight;
using RenroMex.Crm.Accounts.Wpf.ViewModel;
using RenroMex.Crm.Core.Wpf.ViewModel;
using RenroMex.Crm.Notes.Wpf.ViewModel;
using RenroMex.MasterDashboard.Wpf.Caching;
using RenroMex.Portal.Dashboard.Wpf.ViewModel;
using RenroMex.Portal.Security.Wpf.ViewModel;
using RenroMex.Wpf.Infrastructure.Caching;

#endregion

namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
	/// <summary>
	/// Base class for all ViewModels
	/// </summary>
	public class BaseViewModel : RenroMex.Wpf.Infrastructure.Mvvm.BaseViewModel
	{
        #region Properties
		#region Module States
		
		/// <summary>
		/// Inside this getter, ModuleState.Instance names the static member of the ModuleState
		/// type, not this property, so the same shared object comes back on every read.
		/// </summary>
		public ModuleState ModuleState
		{
			get { return ModuleState.Instance; }
		}

		/// <summary>
		/// Each per-module state below is taken from that shared object, so every derived view
		/// model sees the same module states.
		/// </summary>
		public ModuleStateBase SecurityModuleState
		{
			get { return ModuleState.SecurityModuleState; }
		}

		public ModuleStateBase DashboardModuleState
		{
			get { return ModuleState.DashboardModuleState; }
		}

		public ModuleStateBase AccountsModuleState
		{
			get { return ModuleState.AccountsModuleState; }
		}

		public ModuleStateBase CoreModuleState
		{
			get { return ModuleState.CoreModuleState; }
		}

		public ModuleStateBase NotesModuleState
		{
			get { return ModuleState.NotesModuleState; }
		}
	
		#endregion

		#region ViewModels

		// MasterDashboard ViewModels
		protected CallQueueViewModel CallQueueViewModel
		{
			// View models of the master dashboard itself come from its own ModuleState; the others
			// are looked up on the state of the module they belong to.
			get { return ModuleState.GetSharedViewModel<CallQueueViewModel>(); }
		}

		protected IntegrationViewModel IntegrationViewModel
		{
			get { return ModuleState.GetSharedViewModel<IntegrationViewModel>(); }
		}

		protected ContextMenuViewModel ContextMenuViewModel
		{
			get { return ModuleState.GetSharedViewModel<ContextMenuViewModel>(); }
		}

		protected UpdaterViewModel UpdaterViewModel
		{
			get { return ModuleState.GetSharedViewModel<UpdaterViewModel>(); }
		}

		// Accounts ViewModels
		protected AccountsBootStrapperViewModel AccountsBootStrapperViewModel
		{
			get { return AccountsModuleState.GetSharedViewModel<AccountsBootStrapperViewModel>(); }
		}

		// Notes ViewModels
		protected NotesBootStrapperViewModel NotesBootStrapperViewModel
		{
			get { return NotesModuleState.GetSharedViewModel<NotesBootStrapperViewModel>(); }
		}

		// Core ViewModels
		protected CoreBootStrapperViewModel CoreBootStrapperViewModel
		{
			get { return CoreModuleState.GetSharedViewModel<CoreBootStrapperViewModel>(); }
		}

		// Dashboard ViewModels
		protected BootStrapperViewModel DashboardBootStrapperViewModel
		{
			// The Dashboard module's type is simply BootStrapperViewModel; the property name tells
			// it apart from the other bootstrappers.
			get { return DashboardModuleState.GetSharedViewModel<BootStrapperViewModel>(); }
		}

		// Security ViewModels
		protected UserSettingsViewModel UserSettingsViewModel
		{
			get { return SecurityModuleState.GetSharedViewModel<UserSettingsViewModel>(); }
		}

        /// <summary>
        /// Looked up on the master dashboard's own state, not on SecurityModuleState like its
        /// neighbours.
        /// </summary>
        protected CallListenerViewModel CallListenerViewModel
        {
            get { return ModuleState.GetSharedViewModel<CallListenerViewModel>(); }
        }

        protected AuthenticationViewModel AuthenticationViewModel
		{
			get { return SecurityModuleState.GetSharedViewModel<AuthenticationViewModel>(); }
		}

		protected AccountManagerViewModel AccountManagerViewModel
		{
			get { return AccountsModuleState.GetSharedViewModel<AccountManagerViewModel>(); }
		}
		#endregion
        #endregion
    }
}
