using System;
using System.Windows.Threading;

namespace RenroMex.Wpf.Infrastructure.Threading
{
	/// <summary>
	/// Runs work on the UI dispatcher. Initialize must be called on the UI thread before any other
	/// member; until then the current thread's dispatcher is used.
	/// </summary>
	public static class DispatcherHelper
	{
		private static Dispatcher uiDispatcher;

		public static Dispatcher UiDispatcher
		{
			get { return uiDispatcher ?? Dispatcher.CurrentDispatcher; }
		}

		/// <summary>
		/// Remembers the calling thread's dispatcher as the UI dispatcher.
		/// </summary>
		public static void Initialize()
		{
			if (uiDispatcher != null && uiDispatcher.Thread.IsAlive)
			{
				return;
			}
			uiDispatcher = Dispatcher.CurrentDispatcher;
		}

		/// <summary>
		/// Queues the action on the UI dispatcher and returns at once.
		/// </summary>
		public static DispatcherOperation RunAsync(Action action)
		{
			return UiDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
		}

		/// <summary>
		/// Runs the function on the UI thread, directly when already there, and returns its result.
		/// </summary>
		public static T ExecuteOnUiThread<T>(Func<T> func)
		{
			var dispatcher = UiDispatcher;
			if (dispatcher.CheckAccess())
			{
				return func();
			}
			return dispatcher.Invoke(func);
		}

		/// <summary>
		/// Runs the action once on the dispatcher as soon as the condition holds: at once when called
		/// on the dispatcher's own thread with the condition already true, otherwise on the
		/// dispatcher, which checks the condition first at once and then every 100 ms.
		/// </summary>
		public static void DelayUntil(Dispatcher dispatcher, Action action, Func<bool> condition)
		{
			if (dispatcher.CheckAccess() && condition())
			{
				action();
				return;
			}

			dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
				if (condition())
				{
					action();
					return;
				}

				var timer = new DispatcherTimer(TimeSpan.FromMilliseconds(100), DispatcherPriority.Background, null, dispatcher);
				timer.Tick += (s, ea) =>
				{
					if (!condition())
					{
						return;
					}
					timer.Stop();
					action();
				};
				timer.Start();
			}));
		}

		/// <summary>
		/// Subscribes the handler for a single raise of the event: the first raise unsubscribes it
		/// and then calls it.
		/// </summary>
		public static void SubscribeOneShot(Action<EventHandler> subscribe, Action<EventHandler> unsubscribe, EventHandler handler)
		{
			EventHandler wrapper = null;
			wrapper = (sender, ea) =>
			{
				unsubscribe(wrapper);
				handler(sender, ea);
			};
			subscribe(wrapper);
		}
	}
}
