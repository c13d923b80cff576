using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Compares knobs by ID, Enabled, Active, Proposed and Committed, the fields that feed
    /// KnobData.Hash.
    /// </summary>
    public class KnobComparer<T> : IEqualityComparer<T> where T : KnobData
    {
        public bool Equals(T x, T y)
        {
            if ((object)x == null || (object)y == null)
                return (object)x == (object)y;
            return object.Equals(x.Configuration.ID, y.Configuration.ID) && x.Enabled == y.Enabled
                && x.Active == y.Active && x.Proposed == y.Proposed && x.Committed == y.Committed;
        }

        /// <summary>Knobs that are equal share an ID, so the ID alone gives the hash</summary>
        public int GetHashCode(T obj)
        {
            return obj.Configuration.ID == null ? 0 : obj.Configuration.ID.GetHashCode();
        }
    }
}
