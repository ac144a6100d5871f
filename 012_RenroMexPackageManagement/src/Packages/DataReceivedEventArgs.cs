/*
 * Wraps one line of text for event handlers, given directly or copied from the Data value of a
 * process output event.
 */
using System;
using System.Diagnostics;

namespace RenroMex.PackageManagement.Packages
{
    public class DataReceivedEventArgs : EventArgs
    {
        public DataReceivedEventArgs(string data)
        {
            Data = data;
        }

        public DataReceivedEventArgs(System.Diagnostics.DataReceivedEventArgs ea)
            : this(ea.Data)
        {
        }

        public string Data { get; private set; }
    }
}
