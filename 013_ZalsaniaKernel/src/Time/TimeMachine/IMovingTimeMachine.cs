/*
 * A time machine whose reported clock can be shifted to a chosen moment.
 */
using System;

namespace Zalsania.Kernel.Time.TimeMachine
{
    public interface IMovingTimeMachine : ITimeMachine
    {
        void MoveTo(DateTime dateTime);
    }
}
