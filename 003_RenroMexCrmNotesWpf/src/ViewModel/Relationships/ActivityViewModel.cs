/*
 * Wraps a catalog activity for savable editing, derives an EntityInfo from the activity's entity
 * id and entity key, and exposes a bindable linked flag that a relay command flips.
 */
using System.Collections.Generic;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure.Mvvm.Savable;
using GalaSoft.MvvmLight.Command;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Relationships
{
    public class ActivityViewModel : BaseSavableViewModel<Core.Wpf.ActivityCatalogReference.Activity>
    {
        private bool isLinked;

        public ActivityViewModel(Core.Wpf.ActivityCatalogReference.Activity value) : base(value)
        {
            // EntityInfo is assigned only here, so it reflects the EntityId and EntityKey present
            // at construction.
            EntityInfo = new EntityInfo {Id = Value.EntityId, Type = EntityType};
            ToggleLinkedCommand = new RelayCommand(ToggleLinkedExecute);
        }

        private void ToggleLinkedExecute()
        {
            // Goes through the IsLinked setter rather than the field so Set raises change
            // notification for bindings.
            IsLinked = !IsLinked;
        }

        public RelayCommand ToggleLinkedCommand { get; private set; }

        public bool IsLinked
        {
            get { return isLinked; }
            set { Set(() => IsLinked, ref isLinked, value); }
        }

        private static IDictionary<string, string> EventTypes { get; set; }

        /// <summary>
        /// Wrap activity into view model.
        /// </summary>
        /// <param name="value"> The value. </param>
        /// <returns> The wrapped value. </returns>
        public static ActivityViewModel Parse(Core.Wpf.ActivityCatalogReference.Activity value)
        {
            return new ActivityViewModel(value);
        }

        public EntityInfo EntityInfo { get; private set; }

        private string EntityType{
            // Key "Alert" becomes type "Followup"; any other key passes through unchanged.
            get { return Value.EntityKey == "Alert" ? "Followup" : Value.EntityKey; }
        }

        public override bool CanSaveModel()
        {
            // No validation is done, so the model always reports itself as savable.
            return true;
        }
    }
}
