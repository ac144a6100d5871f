using RenroMex.Crm.Notes.Wpf.Caching;
using RenroMex.Crm.Notes.Wpf.Model;

namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
    /// <summary>
    /// Base of the module's view models: reaches the notes module state, its service proxies and
    /// the shared notes manager view model.
    /// </summary>
    public class BaseViewModel : RenroMex.Wpf.Infrastructure.Mvvm.BaseViewModel
    {
        public BaseViewModel()
        {
            // Registers the module state before any derived view model reads it.
            ModuleState.Initialize();
        }

        protected ModuleState ModuleState
        {
            get { return ModuleState.Instance; }
        }

        /// <summary>
        /// Each read creates a new proxy (see ModuleState.NotesBootStrapper).
        /// </summary>
        protected INotesBootStrapper NotesBootStrapper
        {
            get { return ModuleState.NotesBootStrapper; }
        }

        protected INotesManager NotesManager
        {
            get { return ModuleState.NotesManager; }
        }

        protected NotesManagerViewModel NotesManagerViewModel
        {
            get { return ModuleState.NotesManagerViewModel; }
        }
    }
}
