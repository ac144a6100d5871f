/*
 * Event arguments naming the request context whose update has finished; the name is set once, at
 * construction, and cannot change afterwards.
 */
using System;
using System.ServiceModel;
using System.Windows.Threading;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;

namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
    public class UpdateFinishedEventArgs : EventArgs
    {
        public UpdateFinishedEventArgs(string contextName)
        {
            ContextName = contextName;
        }

        public string ContextName { get; private set; }
    }
}
