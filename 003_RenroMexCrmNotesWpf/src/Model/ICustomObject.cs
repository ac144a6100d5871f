/*
 * Contracts for reading and writing values by string key, with typed reads, and for types that
 * expose a CustomObject.
 */
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public interface ICustomObject
    {
        object this[string propertyKey] { get; set; }

        T Get<T>(string propertyKey);
    }

    public interface ICustomObjectHolder
    {
        CustomObject CustomValue { get; }
    }
}
