using System;
using System.Collections.Generic;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	/// <summary>
	/// Takes the copies of one follow-up sent to several team members as equal: same sender,
	/// type, title, description and creation time.
	/// </summary>
	public class NotificationsForUserTeam : IEqualityComparer<Followup>
	{
		public static readonly IEqualityComparer<Followup> Instance = new NotificationsForUserTeam();

		public bool Equals(Followup x, Followup y)
		{
			if (ReferenceEquals(x, y)) return true;
			if (x == null || y == null) return false;
			return x.SenderGuid == y.SenderGuid
				&& x.FollowupType == y.FollowupType
				&& x.Title == y.Title
				&& x.Description == y.Description
				&& x.CreateDateTime == y.CreateDateTime;
		}

		public int GetHashCode(Followup obj)
		{
			if (obj == null) return 0;
			return obj.SenderGuid.GetHashCode() ^ obj.CreateDateTime.GetHashCode() ^ StringComparer.Ordinal.GetHashCode(obj.Title ?? "");
		}
	}
}
