using System;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;

namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
    /// <summary>
    /// Sent through the messenger when a context-named search of the notes manager has finished.
    /// </summary>
    public class ContextEventArgs : EventArgs
    {
        public ContextEventArgs(string contextName, object tag, EntitiesWithRelations result, SimpleCompoundCriteria criteria)
        {
            ContextName = contextName;
            Tag = tag;
            Result = result;
            Criteria = criteria;
        }

        public string ContextName { get; private set; }

        public object Tag { get; private set; }

        public EntitiesWithRelations Result { get; private set; }

        /// <summary>
        /// The criteria as they were sent.
        /// </summary>
        public SimpleCompoundCriteria Criteria { get; private set; }
    }
}
