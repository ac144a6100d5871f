/*
 * Serves as the WPF application base class that wires startup, exit and unhandled dispatcher
 * exceptions to overridable handlers and to the shared ApplicationState singleton. Unhandled
 * UI-thread exceptions are marked handled, announced through a balloon message whose action opens
 * a modal exception view, and then logged. Subclasses put their start and shutdown logic in
 * ApplicationStartup and ApplicationExit.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Mvvm;
using RenroMex.Wpf.Infrastructure.Threading;
using GalaSoft.MvvmLight.Messaging;
using Zalsania.Kernel.Logging;
using Zalsania.Logging.Configuration;
using Zalsania.Logging.Loggers;

namespace RenroMex.Wpf.Infrastructure
{
	public class BaseApplication : Application
	{
		static BaseApplication()
		{
			DispatcherHelper.Initialize();
		}

		public BaseApplication()
		{
			Startup += ApplicationStartup;
			Exit += ApplicationExit;
			DispatcherUnhandledException += OnDispatcherUnhandledException;
			Log4NetHelper.InitializeLog4Net();
			Logger = new BaseLogger(null, null);
			ApplicationState = Caching.ApplicationState.Instance;
			// With OnExplicitShutdown the process keeps running after the last window closes,
			// until Shutdown is called.
			this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
		}

		protected IExceptionLogger Logger { get; private set; }
		private static string FindContent(string id)
		{
			return ApplicationState.FindContent(id);
		}

		public static Caching.ApplicationState ApplicationState { get; private set; }

		private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs ea)
		{
			var errorMessage = FindContent("RenroMex.Global.ErrorMessage");
			var errorCaption = FindContent("RenroMex.Global.ErrorWindowTitle");
			string errorMessageDetails = "";
			// Details are shown only when the support setting resolves to "1" and the top
			// exception has a non-blank message; inner exceptions with blank messages are skipped
			// in the loop below.
			bool includeErrorDetails = ApplicationState.FindSetting("RenroMex.Crm.Support") == "1" &&
				!String.IsNullOrWhiteSpace(ea.Exception.Message);

			if (includeErrorDetails)
			{
				errorMessageDetails = "\n\nException Details:\n" + ea.Exception.Message;
				for (var inner = ea.Exception.InnerException; inner != null; inner = inner.InnerException)
				{
					if (!String.IsNullOrWhiteSpace(inner.Message))
					{
						errorMessageDetails += "\n\nInner Exception Details:\n" + inner.Message;
					}
				}
				errorMessageDetails += "\n\nStack Trace:\n" + ea.Exception.StackTrace;
			}

			// The fallback texts apply whenever the content lookup returned no caption or message.
			if (String.IsNullOrEmpty(errorMessage))
			{
				errorMessage = "There was an error while performing the requested operation.\n Please contact RenroMex Support.";
			}
			if (String.IsNullOrEmpty(errorCaption))
			{
				errorCaption = "Error Occured";
			}

			// Marking the exception handled keeps WPF from ending the application; the user sees
			// the error through the balloon, whose callback opens the modal view with the message
			// plus any collected details.
			ea.Handled = true;
			Messenger.Default.Send(new BalloonMessage(
				errorCaption,
				errorMessage,
				BalloonMessage.Severity.Error,
				() => Messenger.Default.Send(
							new ModalMessage<ExceptionViewModel>(
								new ExceptionViewModel(errorMessage + (includeErrorDetails ? errorMessageDetails : ""), errorCaption),
								null))
				));

			this.Logger.Log(ea.Exception, Level.Error);
		}

		protected virtual void ApplicationExit(object sender, ExitEventArgs e)
		{
		}

		protected virtual void ApplicationStartup(object sender, StartupEventArgs e)
		{
		}
	}
}
