/*
 * Wraps a CustomEntityT1 in the validating base view model and passes the entity's Type, which the
 * base uses to look up whether title and description are required.
 */
using System;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Wpf.Infrastructure.Mvvm.Savable;
using GalaSoft.MvvmLight.Command;

namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
	public class CustomEntityT1ViewModel : BaseValidatingViewModel<CustomEntityT1>
	{
		/// <summary>
		/// Each call creates a new entity with a fresh Guid.
		/// </summary>
		public CustomEntityT1ViewModel(string entityType)
			: this(new CustomEntityT1(Guid.NewGuid(), entityType))
		{
		}

		public CustomEntityT1ViewModel(CustomEntityT1 value)
			: base(value, value.Type)
		{
		}

		#region Implementation of validating the entity to save key properties.
		/// <summary>
		/// Saving is never blocked here, whatever the entity holds.
		/// </summary>
		public override bool CanSaveModel()
		{
			return true;
		}

		#endregion Implementation of validating the entity to save key propertie
	}
}
