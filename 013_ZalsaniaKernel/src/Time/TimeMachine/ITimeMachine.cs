/*
 * Abstracts reading the clock and sleeping, so callers get the current time and wait through a
 * replaceable source.
 */
using System;

namespace Zalsania.Kernel.Time.TimeMachine
{
    public interface ITimeMachine
    {
        DateTime Now { get; }

        DateTime Today { get; }

        void Sleep(Int32 millisecondsTimeout);

        void Sleep(TimeSpan timeout);

        void SleepTo(DateTime dateTime);
    }
}
