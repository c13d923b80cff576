namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// The configuration details of an AutoTune script.
    /// </summary>
    public interface IConfiguration
    {
    }
}
