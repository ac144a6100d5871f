using System;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	/// <summary>
	/// Creates the service proxies, against the configured endpoints or against the given host.
	/// </summary>
	public class RepositoryFactory : IRepositoryFactory
	{
		private readonly Uri hostUri;

		public RepositoryFactory()
		{
		}

		public RepositoryFactory(Uri hostUri)
		{
			this.hostUri = hostUri;
		}

		public INotesManager CreateNotesManager()
		{
			return hostUri == null ? new NotesManager() : new NotesManager(hostUri);
		}

		public INotesBootStrapper CreateNotesBootStrapper()
		{
			return hostUri == null ? new MyNotesBootStrapper() : new MyNotesBootStrapper(hostUri);
		}
	}
}
