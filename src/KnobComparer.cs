using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Compares knobs by ID, Enabled, Active, Proposed and Committed, the fields that feed
    /// KnobData.Hash.
    /// </summary>
    public class KnobComparer<T> : IEqualityComparer<T> where T : IKnob
    {
        public bool Equals(T x, T y)
        {
            if ((object)x == null || (object)y == null)
                return (object)x == (object)y;
            return object.Equals(x.ID, y.ID) && x.Control.Enabled == y.Control.Enabled
                && object.Equals(x.Values.Active, y.Values.Active) && object.Equals(x.Values.Proposed, y.Values.Proposed)
                && object.Equals(x.Values.Committed, y.Values.Committed);
        }

        /// <summary>Knobs that are equal share an ID, so the ID alone gives the hash</summary>
        public int GetHashCode(T obj)
        {
            return obj.ID == null ? 0 : obj.ID.GetHashCode();
        }
    }
}
