/*
 * Holds a content key and exposes its resolved text as DisplayName. Setting ContentId or receiving
 * a ContentChangedMessage looks the key up again through FindContent. The remaining properties
 * carry an icon, entity type, permission name and display order, and IsAllowed checks the stored
 * permission.
 */
using System.Windows;
using System.Windows.Controls;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Kernel.UI;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Editor
{
	public class ViewModelDescription : BaseViewModel
	{
		#region Fields

		string contentId = null;
		string displayName = null;

		#endregion


		#region .ctor

		public ViewModelDescription()
		{
			// Registered per instance so that every description re-resolves its own key whenever a
			// content change is broadcast.
			MessengerInstance.Register<ContentChangedMessage>(this, msg => DisplayName = FindContent(ContentId));
		}

		#endregion


		#region Properties

		public string DisplayName
		{
			get { return displayName; }
			private set { Set(() => DisplayName, ref displayName, value); }
		}

		public string ContentId
		{
			get { return contentId; }
			set
			{
				// An unchanged key skips both the lookup and the change notification.
				if (contentId == value) return;
				contentId = value;
				DisplayName = FindContent(ContentId);
			}
		}

		public EntityIcon EntityIcon { get; set; }

		public string EntityType { get; set; }

		public string PermissionName { get; set; }

		public int DisplayOrder { get; set; }
		#endregion


		#region IsAllowed

		/// <summary>
		/// Declared with new, so a caller holding a base-typed reference reaches the base member,
		/// not this one.
		/// </summary>
		public new bool IsAllowed()
		{
			return IsAllowed(PermissionName);
		}
		#endregion
	}
}
