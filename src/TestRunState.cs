/*
 * Test run states, with explicit values: running, completed, canceled, and three distinct failure
 * kinds.
 */
namespace Intel.PerfTune.RemotingBoundary2
{
    public enum TestRunState
    {
        Running = 0,
        Completed = 1,
        Canceled = 2,
        Failed = 3,
        FailedThermal = 4,
        FailedMinSpeed = 5,
    }
}
