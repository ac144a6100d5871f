/*
 * Turns a set of user ids into display text using the users cached in ApplicationState; ids with
 * no cached user are ignored and duplicate ids count once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RenroMex.Kernel.Account;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Wpf.Infrastructure.Converters
{
	public class UserGuidsToNameConverter : BaseConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}

			if (IsInDesignMode)
			{
				return "`user name1, user name2`";
			}

			var guids = value as IEnumerable<Guid>;
			if (guids == null)
			{
				return null;
			}

			var distinctUserGuids = guids.Distinct().ToList();
			var userNames = distinctUserGuids
				.Select(guid => ApplicationState.Users.SafeGetValue(guid, null))
				.Where(it => it != null)
				.Select(user => user.Name)
				.ToList();

			if (userNames.Count == 0)
			{
				return null;
			}

			// if there only a few names then it makes sense to just list the names.
			if (userNames.Count < 3 || parameter != null && parameter.ToString() == "grid")
			{
				return String.Join(", ", userNames);
			}

			// For "FollowUpList", the current user's name leads, followed by the team text, when
			// the current user is among the ids; otherwise only the team text is returned.
			if (parameter != null && parameter.ToString() == "FollowUpList")
			{
				// Reads UserProfile.Id, so a user profile must be set for this branch.
				var me = ApplicationState.Users.SafeGetValue(ApplicationState.UserProfile.Id, null);
				var myName = me == null || me.Name == null ? null : me.Name.ToString();
				if (string.IsNullOrWhiteSpace(myName) || !distinctUserGuids.Contains(ApplicationState.UserProfile.Id))
				{
					return FindContent("RenroMex.Common.UserGuidsToNameConverter.Team", "team");
				}
				return String.Format("{0}, {1}", myName, FindContent("RenroMex.Common.UserGuidsToNameConverter.Team", "team"));
			}

			// Other cases report a count through the content format; for example, a format "{0}
			// users" with five known users gives "5 users".
			return String.Format(FindContent("RenroMex.Common.UserGuidsToNameConverter.SomeUsers", "{0} users"),
				userNames.Count);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
