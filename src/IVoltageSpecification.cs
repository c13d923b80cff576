namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A voltage specification of an AutoTune script.
    /// </summary>
    public interface IVoltageSpecification
    {
    }
}
