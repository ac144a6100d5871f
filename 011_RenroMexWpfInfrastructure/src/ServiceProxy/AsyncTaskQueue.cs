using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RenroMex.Wpf.Infrastructure.Threading;

namespace RenroMex.Wpf.Infrastructure.ServiceProxy
{
  /// <summary>
  /// Singleton queue that runs callbacks on the dispatcher while keeping at most MaxCountOfTasks of
  /// them active; a callback's slot is freed only when Complete or Cancel finishes its task.
  /// </summary>
  public class AsyncTaskQueue : IAsyncTaskQueue
  {
    static readonly Lazy<IAsyncTaskQueue> instanceLazy =
      new Lazy<IAsyncTaskQueue>(() => new AsyncTaskQueue());
    public static IAsyncTaskQueue Instance { get { return instanceLazy.Value; } }
    public int MaxCountOfTasks { get; set; }

    AsyncTaskQueue()
    {
      MaxCountOfTasks = 2;
      CountOfActive = 0;
    }

    int CountOfActive { get; set; }
    readonly IDictionary<Guid, TaskCompletionSource<Guid>> taskMap = new Dictionary
      <Guid, TaskCompletionSource<Guid>>();

    readonly Object syncRoot = new Object();

    Task pendingTask;
    /// <summary>
    /// Every AddTask chains onto the same gate task, so callbacks queued while the queue is full
    /// all wait on one waiter.
    /// </summary>
    Task PendingTask { get { lock (syncRoot) { return pendingTask ?? (pendingTask = CreatePendingTask()); } } }
    Task CreatePendingTask()
    {
      return new TaskFactory().StartNew(() =>
      {
        // Blocks until an active task finishes, or 100 ms at most: a finished task frees its slot
        // in a later continuation, and by then the only tasks left to wait on may be queued ones
        // that cannot finish before they start. WaitAny throws on a canceled or faulted task, and
        // the catch just loops to re-check the count.
        while (CountOfActive >= MaxCountOfTasks)
        {
          Task[] tasks;
          lock (syncRoot)
          {
            tasks = taskMap.Values.Where(it => !it.Task.IsCompleted).Select(it => it.Task).ToArray();
          }

          try { Task.WaitAny(tasks, 100); }
          catch { }
        }
        lock (syncRoot)
        {
          // Clearing the gate lets the next AddTask build a new one once room is free.
          pendingTask = null;
        }
      });
    }

    public Guid AddTask(Action<Guid> callback)
    {
      var ret = Guid.NewGuid();
      var tcs = new TaskCompletionSource<Guid>();

      // Removing the entry on completion is what decrements CountOfActive; reading Exception marks
      // a fault as observed.
      tcs.Task.ContinueWith(task2 =>
      {
        Remove(ret);
        { var ex = task2.Exception; }
      });

      lock (syncRoot)
      {
        taskMap[ret] = tcs;
      }

      PendingTask.ContinueWith(task1 =>
      {
        { var ex = task1.Exception; }

        // Several continuations can be released by one gate, so each re-checks the limit before
        // taking a slot, under the lock so that two of them cannot both take the last one.
        lock (syncRoot)
        {
          while (CountOfActive >= MaxCountOfTasks)
          {
            Monitor.Wait(syncRoot, 10);
          }

          ++CountOfActive;
          // The count goes up before the callback is dispatched, so the slot is held even if the
          // callback never calls Complete.
          DispatcherHelper.RunAsync(() => callback(ret));
        }
      });

      return ret;
    }

    /// <summary>
    /// Unknown or already finished ids are ignored, so calling this twice is harmless.
    /// </summary>
    public void Complete(Guid taskId)
    {
      TaskCompletionSource<Guid> tcs;

      lock (syncRoot)
      {
        if (!taskMap.TryGetValue(taskId, out tcs))
          return;
        if (tcs.Task.IsCompleted)
          return;

        tcs.SetResult(taskId);
      }
    }

    void Remove(Guid taskId)
    {
      lock (syncRoot)
      {
        if (taskMap.Remove(taskId))
          --CountOfActive;
      }
    }

    public void Cancel(Guid taskId)
    {
      TaskCompletionSource<Guid> tcs;

      lock (syncRoot)
      {
        if (!taskMap.TryGetValue(taskId, out tcs))
          return;
        if (tcs.Task.IsCompleted)
          return;

        tcs.SetCanceled();
      }
    }

    /// <summary>
    /// Resets the count directly because entries are cleared before the continuations can remove
    /// them.
    /// </summary>
    public void CancelAll()
    {
      lock (syncRoot)
      {
        foreach (var tcs in taskMap.Values.Where(tcs => !tcs.Task.IsCompleted))
          tcs.SetCanceled();
        taskMap.Clear();
        CountOfActive = 0;
      }
    }
  }
}
