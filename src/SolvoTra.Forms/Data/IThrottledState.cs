/*
 * Pairs a last-synced UTC timestamp with a throttle interval that callers can only read.
 */
using System;

namespace SolvoTra.Forms.Data
{
    public interface IThrottledState
    {
        DateTime LastSyncedDateUtc { get; set; }
        TimeSpan ThrottleTime { get; }
    }
}
