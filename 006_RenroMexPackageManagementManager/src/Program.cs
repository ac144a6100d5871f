/*
 * Reads repository settings from the application configuration, parses the command line and runs
 * the package manager on a separate thread, returning 0 on success and 1 otherwise.
 */
using System.Threading;

namespace RenroMex.PackageManagement.ManagerApplication
{
	class Program
	{
		public static int Main(string[] args)
		{
			var exitCode = 0;
			// exitCode is written inside the thread and read only after Join, so the returned
			// value is the one Run produced.
			var mainThread = new Thread(() => {
				System.Net.ServicePointManager.DefaultConnectionLimit=10;
				var webRepository = System.Configuration.ConfigurationManager.AppSettings["WebRepository"];
				var webRepositoryUserName = System.Configuration.ConfigurationManager.AppSettings["WebRepositoryUser"];
				var webRepositoryPassword = System.Configuration.ConfigurationManager.AppSettings["WebRepositoryPassword"];
				var repositoryPath = System.Configuration.ConfigurationManager.AppSettings["RepositoryPath"];
				var showMessageType = System.Configuration.ConfigurationManager.AppSettings["ShowMessageType"];
				// Message types are shown only when the ShowMessageType setting is exactly "1".
				var log = new Log.ConsoleLog(!string.IsNullOrEmpty(showMessageType) && showMessageType == "1");
				// opts is null after help output or a parse failure and is passed to Run
				// unchanged.
				var opts = Options.ManagerOptions.Parse(args, System.Console.Out);
				using (var mgr = new MyPackageManager(log))
				{
					// BaseUri is assigned only for a well-formed absolute URI; otherwise it is
					// left unset.
					if (!string.IsNullOrEmpty(webRepository) && System.Uri.IsWellFormedUriString(webRepository, System.UriKind.Absolute))
					{
						mgr.BaseUri = webRepository;
					}
					mgr.UserName = webRepositoryUserName;
					mgr.Password = webRepositoryPassword;
					mgr.RepositoryPath = repositoryPath;
					exitCode = ( mgr.Run(opts) ? 0 : 1 );
				}
			});
			mainThread.Start();
			mainThread.Join();
			return exitCode;
		}
	}
}
