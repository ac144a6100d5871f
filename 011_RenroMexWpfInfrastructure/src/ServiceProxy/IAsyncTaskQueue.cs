/*
 * Declares a queue of Guid-identified tasks: AddTask returns the Guid that Complete and Cancel
 * take, plus a settable task limit.
 */
using System;

namespace RenroMex.Wpf.Infrastructure.ServiceProxy
{
	public interface IAsyncTaskQueue
	{
		Guid AddTask(Action<Guid> callback);
		void Complete(Guid taskId);
		void Cancel(Guid taskId);
		void CancelAll();
		int MaxCountOfTasks { get; set; }
	}
}
