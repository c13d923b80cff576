using System;
using System.Globalization;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Base of the identifier types: holds the identifier text, which gives equality and hash, so
    /// an ID rebuilt from its text (e.g. by Profile.FromXml) matches the original.
    /// </summary>
    [Serializable]
    public abstract class BaseID
    {
        private readonly string id;

        /// <summary>Creates an identifier from its text</summary>
        protected BaseID(string id)
        {
            this.id = id;
        }

        public override string ToString()
        {
            return id;
        }

        /// <summary>Two IDs are equal when they are of the same type and hold the same text</summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && string.Equals(id, obj.ToString(), StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return id == null ? 0 : id.GetHashCode();
        }
    }

    /// <summary>Identifies a knob</summary>
    [Serializable]
    public class KnobID : BaseID
    {
        public KnobID(string id) : base(id) { }
    }

    /// <summary>Identifies a profile</summary>
    [Serializable]
    public class ProfileID : BaseID
    {
        public ProfileID(string id) : base(id) { }
    }

    /// <summary>Identifies a monitor</summary>
    [Serializable]
    public class MonitorID : BaseID
    {
        public MonitorID(string id) : base(id) { }
    }

    /// <summary>Identifies a test</summary>
    [Serializable]
    public class TestID : BaseID
    {
        public TestID(string id) : base(id) { }
    }

    /// <summary>Identifies an AutoTune script</summary>
    [Serializable]
    public class AutoTuneID : BaseID
    {
        public AutoTuneID(string id) : base(id) { }
    }

    /// <summary>Identifies a voltage specification</summary>
    [Serializable]
    public class VoltageSpecID : BaseID
    {
        public VoltageSpecID(string id) : base(id) { }
    }

    /// <summary>Identifies a tuning time</summary>
    [Serializable]
    public class TuningTimeID : BaseID
    {
        public TuningTimeID(string id) : base(id) { }
    }

    /// <summary>Identifies an AutoTune configuration parameter</summary>
    [Serializable]
    public class ParamID : BaseID
    {
        public ParamID(string id) : base(id) { }
    }

    /// <summary>
    /// Identifies a value by its invariant text, so a value and its text (5 and "5") give equal
    /// IDs. Numeric text compares by its Normalized decimal, other text ordinally.
    /// </summary>
    [Serializable]
    public class ValueID : BaseID, IComparable
    {
        /// <summary>Creates the ID of a value, or of its text</summary>
        public ValueID(IComparable value)
            : base(Convert.ToString(value, CultureInfo.InvariantCulture))
        {
            decimal normalized;
            if (decimal.TryParse(ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out normalized))
                Normalized = normalized;
        }

        /// <summary>The value as a decimal, or null when its text is not a number</summary>
        public decimal? Normalized { get; private set; }

        public int CompareTo(object obj)
        {
            var other = obj as ValueID;
            if (other == null)
                return 1;
            if (Normalized.HasValue && other.Normalized.HasValue)
                return Normalized.Value.CompareTo(other.Normalized.Value);
            return string.CompareOrdinal(ToString(), other.ToString());
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return Normalized.HasValue ? Normalized.Value.GetHashCode() : base.GetHashCode();
        }
    }
}
