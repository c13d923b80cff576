/*
 * Bit flags for conditions seen during an auto-tune session; values combine with bitwise OR.
 */
using System;

namespace Intel.PerfTune.RemotingBoundary2
{
    [Flags]
    public enum AutoTuneSessionFlags : ulong
    {
        ThermalThrottleOccurred = 0x1,
        TestGateFailure = 0x2,
    }
}
