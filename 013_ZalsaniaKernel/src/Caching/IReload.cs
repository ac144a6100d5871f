/*
 * Declares a reload operation plus a Reloaded event that listeners can subscribe to.
 */
using System;

namespace Zalsania.Kernel.Caching
{
    public interface IReload
    {
        void Reload();

        event EventHandler Reloaded;
    }
}
