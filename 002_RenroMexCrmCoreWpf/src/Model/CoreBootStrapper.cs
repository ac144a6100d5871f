/*
 * Wraps the startup-data service call in a queued task. When the task runs, it hooks the
 * completion event, starts the asynchronous load for one user, and later marks the task done and
 * passes the result or error to the optional callback.
 */
using System;
using RenroMex.Crm.Core.Wpf.CoreBootStrapperReference;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Crm.Core.Wpf.Model
{
	public class CoreBootStrapper :
		ServiceProxyBase<MyCoreBootStrapper, MyCoreBootStrapperClient>, ICoreBootStrapper
	{
		public CoreBootStrapper() : base("BasicHttpBinding_MyCoreBootStrapper")
		{
		}

		public CoreBootStrapper(Uri hostUri) : base("BasicHttpBinding_MyCoreBootStrapper", hostUri)
		{
		}

		public void GetStartupData(Guid userGuid, Action<StartUpData, Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					// The handler is attached before the call starts, so no completion can be
					// missed.
					client.LoadStartUpDataCompleted += (s, ea) =>
						{
							// The task is completed before the callback runs, so a throwing
							// callback cannot leave it open.
							CompleteTask(taskId);
							// Reading Result on a failed or cancelled call throws, so such a call
							// passes null instead.
							if(callback != null)
								callback(ea.Cancelled || ea.Error != null ? null : ea.Result, ea.Error);
						};
					client.LoadStartUpDataAsync(userGuid);
				});
		}
	}
}
