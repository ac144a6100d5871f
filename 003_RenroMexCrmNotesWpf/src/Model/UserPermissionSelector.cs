using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RenroMex.Kernel.Account;
using RenroMex.Wpf.Infrastructure.Caching;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	/// <summary>
	/// Picks the users an entity may be assigned to.
	/// </summary>
	public static class UserPermissionSelector
	{
		/// <summary>
		/// Active users whose own settings grant the permission, plus the given owners (active or
		/// not), ordered by name.
		/// </summary>
		public static ObservableCollection<UserBase> GetActiveUsers(IList<Guid> ownerUserGuids, string permissionName)
		{
			var state = ApplicationState.Instance;
			var owners = ownerUserGuids ?? new Guid[0];
			return Users(state)
				.Where(user => owners.Contains(user.Id) || (user.IsActive && state.IsAllowed(permissionName, user.ToSettingProvider())))
				.OrderBy(user => user.Name)
				.ToObservableCollection();
		}

		/// <summary>
		/// All active users plus the given user (active or not), ordered by name.
		/// </summary>
		public static ObservableCollection<UserBase> GetActiveUsers(Guid userId)
		{
			return Users(ApplicationState.Instance)
				.Where(user => user.IsActive || user.Id == userId)
				.OrderBy(user => user.Name)
				.ToObservableCollection();
		}

		private static IEnumerable<UserBase> Users(ApplicationState state)
		{
			return state.Users == null ? Enumerable.Empty<UserBase>() : state.Users.Values;
		}
	}
}
