/*
 * Contract for computing the next schedule interval, optionally from a given reference time.
 */
using System;

namespace synoNor.Common.Scheduler
{
    public interface IScheduler
    {
        NextInterval GetNextInterval();
        NextInterval GetNextInterval(DateTime referenceDateTime);        
    }
}
