/*
 * Callback-based contract for loading start-up data, with any failure passed back as an exception.
 */
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;

using System;

using RenroMex.Kernel;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public interface INotesBootStrapper
    {
        void LoadStartUpData(Action<StartUpData, Exception> callback);
    }
}
