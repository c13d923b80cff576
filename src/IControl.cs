/*
 * Read-only contract for a control, exposing whether it can be set, whether it is enabled, both
 * reboot requirements, string maps of properties and metadata, and its category.
 */
using System.Collections.Generic;
using System.Runtime.Remoting;

namespace Intel.PerfTune.RemotingBoundary2
{
    public interface IControl
    {
        bool Settable { get; }
        bool Enabled { get; }
        bool RebootRequired { get; }
        bool HardwareControlledModeRebootRequired { get; }

        IDictionary<string, string> Properties { get; }
        IDictionary<string, string> Metadata { get; }

        ICategory Category { get; }
    }
}
