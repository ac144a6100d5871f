using System;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Relationships;

namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
    /// <summary>
    /// One queued save of the notes manager: the data and relationship differences and the
    /// callback that gets the result.
    /// </summary>
    internal class DataPatch
    {
        public Difference DataDifference { get; set; }

        public Difference<RelationshipInfo> RelationshipDifference { get; set; }

        public Action<Exception> Callback { get; set; }
    }
}
