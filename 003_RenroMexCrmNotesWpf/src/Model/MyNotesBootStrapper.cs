/*
 * A client proxy for the notes bootstrap service, built on ServiceProxyBase with the
 * BasicHttpBinding_NotesBootStrapper endpoint configuration and an optional host address.
 * LoadStartUpData queues a task that calls the service asynchronously and reports the startup data
 * or the error through a callback.
 */
using System;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class MyNotesBootStrapper : ServiceProxyBase<NotesBootStrapper, NotesBootStrapperClient>, INotesBootStrapper
    {
        public MyNotesBootStrapper() : base("BasicHttpBinding_NotesBootStrapper")
        {
        }
        
        public MyNotesBootStrapper(Uri hostUri)
            : base("BasicHttpBinding_NotesBootStrapper", hostUri)
        {
        }

        public void LoadStartUpData(Action<StartUpData, Exception> callback)
        {
            AddNewTask((client, taskId) =>
                           {
                               client.LoadStartUpDataCompleted += (s, ea) =>
                                                                      {
                                                                          // CompleteTask runs before the callback, so it
                                                                          // happens even if the callback throws; a cancelled
                                                                          // or failed call passes null as the data.
                                                                          CompleteTask(taskId);
                                                                          if (callback != null)
                                                                              callback(ea.Cancelled || ea.Error != null ? null : ea.Result, ea.Error);
                                                                      };
                               client.LoadStartUpDataAsync();
                           });
        }
    }
}
