/*
 * Holds the Notes module's state: a repository factory, shared view models built on demand from
 * registered factories, and entity metadata read from the bootstrapper's startup data. The base
 * starts with a func that builds a default RepositoryFactory, and SetHostUri swaps it for one that
 * passes the host URI. Metadata requests flow from StartUpData through EntityMetadatas into
 * GetPropertyMetadata and then GetPossibleValues.
 */
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.ViewModel;
using RenroMex.Crm.Notes.Wpf.ViewModel.Editor;
using RenroMex.Crm.Notes.Wpf.ViewModel.Lists;
using RenroMex.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Caching;
using Zalsania.Kernel.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;

namespace RenroMex.Crm.Notes.Wpf.Caching
{
    [ExportModuleState("Notes")]
    public class ModuleState : ModuleStateBase<ModuleState, IRepositoryFactory>
    {
        #region ctor

        public ModuleState()
            : base(() => new RepositoryFactory())
        {
            // Each entry maps a view model type to the lambda that builds it, so shared instances
            // can be created by type.
            RegisterViewModels(new Dictionary<Type, Func<INotifyPropertyChanged>>
                           {
                               {typeof (NotesBootStrapperViewModel), () => new NotesBootStrapperViewModel()},
                               {typeof (EntityListViewModel), () => new EntityListViewModel()},
                               {typeof (FollowupEditorStackViewModel), () => new FollowupEditorStackViewModel()},
                               {typeof (FollowupEditorViewModel), () => new FollowupEditorViewModel()},
                               {typeof (NotesManagerViewModel), () => new NotesManagerViewModel()}
                           });
        }

        #endregion ctor

        #region Overrides & Overloads

        public override void SetHostUri(Uri hostUri)
        {
            // The lambda captures hostUri, so every factory built from this func is given that
            // URI.
            RepositoryFactoryFunc = () => new RepositoryFactory(hostUri);
        }

        #endregion Overrides & Overloads

        #region Properties

        public INotesBootStrapper NotesBootStrapper
        {
            get
            {
                // The factory method is called on every read; nothing is stored here.
                return RepositoryFactory.CreateNotesBootStrapper();
            }
        }

        public INotesManager NotesManager
        {
            get
            {
                return RepositoryFactory.CreateNotesManager();
            }
        }

        public NotesManagerViewModel NotesManagerViewModel
        {
            get
            {
                return GetSharedViewModel<NotesManagerViewModel>();
            }
        }

        public NotesBootStrapperViewModel NotesBootStrapperViewModel
        {
            get { return GetSharedViewModel<NotesBootStrapperViewModel>(); }
        }

        public StartUpData StartUpData
        {
            // This is null until the shared bootstrapper view model has startup data, and the
            // metadata members below treat that as empty.
            get { return NotesBootStrapperViewModel.StartUpData; }
        }

        public IDictionary<string, EntityMetadata> EntityMetadatas
        {
            get
            {
                if (StartUpData == null || StartUpData.EntityMetadatas == null)
                {
                    return new Dictionary<string, EntityMetadata>();
                }
                // The dictionary is rebuilt on each read and keyed by ObjectType with the default
                // string comparer, so keys are case-sensitive and a duplicate ObjectType makes
                // ToDictionary throw.
                return StartUpData.EntityMetadatas.ToDictionary(it => it.ObjectType, it => it);
            }
        }

        public PropertyMetadata GetPropertyMetadata(string entityKey, string propertyKey)
        {
            var entityMetadata = EntityMetadatas.SafeGetValue(entityKey);
            // A missing entity or a missing property list yields null rather than an exception.
            if (entityMetadata == null || entityMetadata.PropertyMetadatas == null)
                return null;

            // Property keys match case-insensitively, so "subject" finds "Subject", and the first
            // match wins.
            var propertyMetadata =
                entityMetadata.PropertyMetadatas.FirstOrDefault(
                    it => string.Equals(it.Key, propertyKey, StringComparison.InvariantCultureIgnoreCase));

            return propertyMetadata;
        }

        public IDictionary<string, string> GetPossibleValues(string entityKey, string propertyKey)
        {
            var propertyMetadata = GetPropertyMetadata(entityKey, propertyKey);
            if (propertyMetadata == null)
                return new Dictionary<string, string>();
            // Keys are kept as they are and each value goes through Localized(); an unknown entity
            // or property gives an empty dictionary instead.
            var result = propertyMetadata.PossibleValues.ToDictionary(it => it.Key, it => it.Value.Localized());
            return result;
        }

        #endregion Properties
    }
}
