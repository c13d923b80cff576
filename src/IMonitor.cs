namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A monitor that describes and watches a value.
    /// </summary>
    public interface IMonitor
    {
    }
}
