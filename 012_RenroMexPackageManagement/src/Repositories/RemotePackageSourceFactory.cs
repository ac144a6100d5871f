/*
 * Builds a WebPackageRepository from a BaseUri setting plus optional User and Password, with keys
 * matched ignoring case and a null dictionary treated as empty.
 */
namespace RenroMex.PackageManagement.Repositories
{
	using System;
	using System.Collections.Generic;
	using RenroMex.PackageManagement.Packages;
	using Zalsania.Kernel.Extensions;

	public class RemotePackageSourceFactory : IRemotePackageSourceFactory
	{
		#region IRemotePackageSourceFactory Members

		public IRemotePackageSource CreateRemotePackageSource(IDictionary<string, string> settings)
		{
			var ignoreCaseSettings = (settings ?? new Dictionary<string, string>()).ToDictionary(StringComparer.InvariantCultureIgnoreCase);
			var baseUrl = ignoreCaseSettings.SafeGetValue<string, string>("BaseUri", null);
			Uri baseUri;

			// A missing or malformed BaseUri makes the Uri constructor throw; that is caught here
			// and becomes a null result below.
			try
			{
				baseUri = new Uri(baseUrl);
			}
			catch
			{
				baseUri = null;
			}

			var username = ignoreCaseSettings.SafeGetValue<string, string>("User", null);
			var password = ignoreCaseSettings.SafeGetValue<string, string>("Password", null);

			if (baseUri == null)
			{
				return null;
			}

			return new WebPackageRepository(baseUri, username, password);
		}

		#endregion
	}
}
