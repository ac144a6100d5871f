/*
 * Shows the activity of the same linked entities in two logs. OpenLog covers entity types flagged
 * "maybecompleted" and leaves out completed entries. CompleteLog covers types flagged
 * "maybecompleted" or "isalwayscompleted" and shows only completed entries. AccountGuid and
 * MainEntity set here reach both logs through this object's own PropertyChanged handler, and
 * SearchCommand runs the search of both logs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.ViewModel.Lists;
using RenroMex.Kernel.Relationships;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Relationships
{
    public class ActivityLogEntitySelectorViewModel : BaseViewModel
    {
        private Guid accountGuid;

        private EntityInfo mainEntity;

        public ActivityLogEntitySelectorViewModel(ObservableCollection<EntityInfo> linkedEntities)
            :base()
        {
            // If no entity type list is found, both logs get an empty type list.
            var entityTypes = (FindList<EntityType>("RenroMex.Crm.Core.Entities") ?? new List<EntityType>()).ToList();

            // A type whose flag is the exact string "true" for "maybecompleted" appears in both
            // logs; a type flagged only "isalwayscompleted" appears only in CompleteLog; a type
            // with neither flag appears in neither.
            OpenLog = new ActivityLogViewModel(
                            entityTypes.Where(it => it.AdditionalProperties.SafeGetValue("maybecompleted") == "true")
                                       .Select(it => it.Type)
                                       .ToList(),
                            linkedEntities
                        )
                          { ExcludeCompleted = true };

            CompleteLog = new ActivityLogViewModel(
                            entityTypes.Where(
                                it =>
                                it.AdditionalProperties.SafeGetValue("maybecompleted") == "true" ||
                                it.AdditionalProperties.SafeGetValue("isalwayscompleted") == "true")
                                       .Select(
                                           it =>
                                           it.Type)
                                       .ToList(),
                            linkedEntities
                        )
                          { IncludeOnlyCompleted = true };

            SearchCommand = new RelayCommand(SearchExecute);

            // Set raises PropertyChanged only when the value changes, so assigning the current
            // value again does not reach the logs.
            PropertyChanged += OnPropertyChanged;
        }

        public EntityInfo MainEntity
        {
            get { return mainEntity; }
            set { Set(() => MainEntity, ref mainEntity, value); }
        }
        private void SearchExecute()
        {
            // The open log searches first, then the completed log, each with its own criteria.
            OpenLog.SearchCommand.Execute(null);
            CompleteLog.SearchCommand.Execute(null);
        }

        public Guid AccountGuid
        {
            get { return accountGuid; }
            set
            {
                Set(() => AccountGuid, ref accountGuid, value);
            }
        }

        public RelayCommand SearchCommand { get; private set; }
        
        public ActivityLogViewModel CompleteLog { get; private set; }

        public ActivityLogViewModel OpenLog { get; private set; }

        private void OnPropertyChanged(object s, PropertyChangedEventArgs ea)
        {
            // The cases match property names as strings, so renaming a property stops it reaching
            // the logs.
            switch (ea.PropertyName)
            {
                case "AccountGuid":
                    OpenLog.AccountGuid = AccountGuid;
                    CompleteLog.AccountGuid = AccountGuid;
                    break;
                case "MainEntity":
                    OpenLog.MainEntity = MainEntity;
                    CompleteLog.MainEntity = MainEntity;
                    break;
            }
        }
    }
}
