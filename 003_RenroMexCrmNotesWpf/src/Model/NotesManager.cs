/*
 * A client proxy for the note manager service using the BasicHttpBinding_NoteManagerService
 * configuration. Each method queues a task through ServiceProxyBase, subscribes to the matching
 * Completed event and then starts the async call. Once the call finishes, it completes the task
 * and invokes the optional callback with the result or the exception.
 */
using System;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class NotesManager : ServiceProxyBase<NoteManagerService, NoteManagerServiceClient>,
        INotesManager
    {
        public NotesManager(Uri hostUri) : base("BasicHttpBinding_NoteManagerService", hostUri)
        {
        }
        
        public NotesManager():base("BasicHttpBinding_NoteManagerService")
        {
        }
        
        public void FindBySimpleCompoundCriteria(SimpleCompoundCriteria criteria, Action<EntitiesWithRelations, Exception> callback)
        {
            AddNewTask((client, taskId) =>
                           {
                               client.FindBySimpleCompoundCriteriaCompleted +=
                                   (s, ea) =>
                                       {
                                           // A cancelled or failed search hands null data to the
                                           // callback together with any error; a cancellation
                                           // without an error gives null for both.
                                           CompleteTask(taskId);
                                           if (callback != null)
                                               callback(ea.Cancelled || ea.Error != null ? null : ea.Result, ea.Error);
                                       };
                               client.FindBySimpleCompoundCriteriaAsync(criteria);
                           });
        }

        public void SaveDifferences(Difference dataDiff, Difference<RelationshipInfo> relationshipDiff, Action<Exception> callback)
        {
            // The data difference is copied into a MyDifference built from its ToDelete and ToAdd
            // parts; a null difference is sent as null. The relationship difference is passed
            // unchanged.
            var myDataDiff = !ReferenceEquals(dataDiff, null)
                                           ? new MyDifference(dataDiff.ToDelete, dataDiff.ToAdd)
                                           : null;
            AddNewTask((client, taskId) =>
                {
                    client.SaveDifferencesCompleted +=
                        (s, ea) =>
                        {
                            CompleteTask(taskId);
                            // Only the error is reported, and null means the service returned no
                            // error.
                            if (callback != null)
                                callback(ea.Error);
                        };
                    client.SaveDifferencesAsync(myDataDiff, relationshipDiff);
                });
        }
    }
}
