using System;
using System.Collections.Generic;
using RenroMex.Crm.Core.Wpf.ActivityCatalogReference;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Crm.Core.Wpf.Model
{
	public class ActivityCatalog :
		ServiceProxyBase<MyActivityCatalog, MyActivityCatalogClient>
			, IActivityCatalog
	{
		public ActivityCatalog(Uri hostUri) : base("BasicHttpBinding_MyActivityCatalog", hostUri)
		{
		}

		public ActivityCatalog() : base("BasicHttpBinding_MyActivityCatalog")
		{
		}

		public void ListActivitiesByCriteria(
			ActivityCriteria criteria,
			Action<IEnumerable<Activity>, Exception> callback)
		{
			// The completion handler is attached before the call is started, so the result is not
			// missed.
			AddNewTask((client, taskId) =>
				{
					client.ListActivitiesByCriteriaCompleted += (s, ea) =>
						{
							// The task is closed before the callback runs, so it still completes
							// if the callback throws.
							CompleteTask(taskId);
							// The callback may be null. Reading Result on a failed or cancelled call throws,
							// so only a good call reads it.
							if(callback != null)
								callback(ea.Cancelled || ea.Error != null ? null : ea.Result, ea.Error);
						};
					client.ListActivitiesByCriteriaAsync(criteria);
				});
		}
	}
}
