/*
 * Creates an ITimer from a delay in milliseconds and the action to run.
 */
using System;

namespace Global.Core.Domains
{
    public interface ITimerFactory
    {
        ITimer CreateTimer(int delayInMilliSeconds, Action action);
    }
}
