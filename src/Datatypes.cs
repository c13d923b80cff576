using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;

namespace Intel.PerfTune.RemotingBoundary2
{
    #region KnobData

    /// <summary>
    /// A KnobData class represents a knob and all of its properties
    /// </summary>
    [Serializable]
    public class KnobData : IKnob, IControl, IKnobValues
    {
        #region Constructors

        /// <summary>Default constructor</summary>
        public KnobData() { }

        #endregion

        /// <summary>
        /// ID, Monitor, Properties, Metadata and Category are all read through this object, so
        /// setting it to null makes those interface getters throw.
        /// </summary>
        public KnobConfiguration Configuration = new KnobConfiguration();

        public List<KnobValue> SupportedValues = new List<KnobValue>(); // values supported by the knob
        public bool Enabled = true;     // Knob usability independent from context
        public bool Settable = false;   // Knob usability in current context
        public bool RebootRequired = false; // true if change requires reboot

        public KnobValue Boot;          // Value upon reboot
        public KnobValue Default;       // Knob default value
        public KnobValue HardwareControlledMode; // HW controlled value
        public bool HardwareControlledModeRequiresReboot; // Set to true iff by request of underlying platform

        /// <summary>Precision of the values (# digits after decimal point)</summary>
        public int Precision; // Precision of the values (# digits after decimal point)
        /// <summary>
        /// Knob specific flag. If true, the Proposed value would only be applied to OS.
        /// While the propsed value is void of any meaning with ApplyOnly knobs,
        /// they are essential to collect knob specific data about knobs like
        /// "SystemQuery" and "Windows Error Reporting".
        /// </summary>
        public bool ApplyOnly = false;

        public KnobValue Active;        // currently active knob value
        public KnobValue Proposed;      // the value to become active
        public int ActivationOrder;     // #order of change activation (0 == next after current)
        public KnobValue Committed;     // requested/committed value

        #region IKnob Members

        /// <summary>Configuration of the knob - unique identifier, name</summary>
        KnobID IKnob.ID { get { return Configuration.ID; } }
        /// <summary>Knob controls - Settablity/RebootRequired etc</summary>
        IControl IKnob.Control { get { return this; } }
        /// <summary>Knob values - active/boot/default etc</summary>
        IKnobValues IKnob.Values { get { return this; } }
        /// <summary>Monitor - knobs that describe the knob value and monitor it</summary>
        MonitorID IKnob.Monitor { get { return Configuration.Monitor; } }

        #endregion

        #region IControl Members

        bool IControl.Settable  { get { return Settable; } }
        bool IControl.Enabled   { get { return Enabled; } }
        bool IControl.RebootRequired { get { return RebootRequired; } }
        bool IControl.HardwareControlledModeRebootRequired { get { return HardwareControlledModeRequiresReboot; } }
        IDictionary<string, string> IControl.Properties { get { return Configuration.Properties; } }
        IDictionary<string, string> IControl.Metadata { get { return Configuration.Metadata; } }
        ICategory IControl.Category { get { return Configuration.Category; } }

        #endregion

        #region IKnobValues Members

        IValue IKnobValues.Active { get { return Active; } }
        IValue IKnobValues.Boot { get { return Boot; } }
        IValue IKnobValues.Default { get { return Default; } }
        IValue IKnobValues.Proposed { get { return Proposed; } }
        IValue IKnobValues.HardwareControlledMode { get { return HardwareControlledMode; } }
        /// <summary>
        /// A new list is built on every call, so adding to it does not change SupportedValues.
        /// </summary>
        IList<IValue> IKnobValues.Supported { get { return SupportedValues.Select(v => (IValue)v).ToList(); } }
        IValue IKnobValues.Committed { get { return Committed; } }
        int IKnobValues.Precision { get { return Precision; } }

        #endregion

        /// <summary>
        /// Only ID, Enabled, Active, Proposed and Committed feed the hash, so changes to Settable,
        /// Boot, Default or SupportedValues leave it unchanged.
        /// </summary>
        public int Hash
        {
            get
            {
                var knobData = new System.Text.StringBuilder();
                // A separator follows each part, so Active "12" with Proposed "3" builds another
                // string than Active "1" with Proposed "23".
                knobData.Append(Configuration.ID).Append('|');
                knobData.Append(Enabled).Append('|');
                knobData.Append(Active != null ? Active.ToString() : "null").Append('|');
                knobData.Append(Proposed != null ? Proposed.ToString() : "null").Append('|');
                knobData.Append(Committed != null ? Committed.ToString() : "null");
                // string.GetHashCode on .NET Framework can differ between 32-bit and 64-bit
                // processes, so a hash should be checked in the same kind of process that made it.
                return knobData.ToString().GetHashCode();
            }
        }

        /// <summary>
        /// Returns false once any of the five hashed fields has changed since the hash was taken.
        /// </summary>
        public bool CheckHash(int hash)
        {
            return Hash == hash;
        }
    }
    #endregion

    #region KnobValue

    /// <summary>
    /// A KnobValue class represents a value that a knob can suppose
    /// </summary>
    [Serializable]
    public class KnobValue : IComparable, IValue, ISerializable
    {
        #region Fields
        /// <summary>Value to operate with (set, compare etc) - IGNORE for serialization</summary>
        [NonSerialized]
        private IComparable rawVal;
        #endregion

        #region Public Properties

        /// <summary>
        /// Underlying value represented by comparable
        /// </summary>
        public IComparable RawValue
        {
            get { return rawVal; }
            set { rawVal = value; }
        }

        /// <summary>
        /// Returns a uniq value identifier
        /// </summary>
        public ValueID ID
        {
            get;
            private set;
        }

        /// <summary>
        /// The string to be shown for this value
        /// </summary>
        public String Display
        {
            get;
            set;
        }

        /// <summary>
        /// Parameter that can be used for normalized comparison
        /// </summary>
        public decimal? Operand
        {
            get;
            private set;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Compatibility constructor (value itself holds type for compatibility constructor)
        /// </summary>
        /// <param name="type">Value type for the ValueID</param>
        /// <param name="value">Value for display of value</param>
        /// <remarks>deprecated - KnobValue constructor with single argument recommended</remarks>
        public KnobValue(Type type, IComparable value)
            : this(value)
        {
        }

        /// <summary>
        /// KnobValue requires explicit value
        /// </summary>
        public KnobValue(IComparable value)
            : this(value, null, null)
        {
        }

        /// <summary>
        /// KnobValue constructor with explicit ValueID
        /// Use in emergency (i.e. generic value access needed) rather than specific Value class use
        /// </summary>
        /// <param name="value">Knob Value</param>
        /// <param name="valId">ValueID (if null then KnobValue(value) case)</param>
        /// <param name="operand">operand (if null then ID.Normalized value used)</param>
        public KnobValue(IComparable value, ValueID valId, decimal? operand)
        {
            // value must not be null, because ToString is called on it on the next line.
            RawValue = value;
            Display = RawValue.ToString();

            // With no ValueID given, one is built from the value, and Operand then falls back to
            // that ID's Normalized value.
            ID = valId ?? new ValueID(value);
            if (operand != null)
            {
                Operand = operand;
            }
            else
            {
                Operand = ID.Normalized;
            }

        }
        #endregion

        #region Serialization / Deserialization

        protected KnobValue(SerializationInfo info, StreamingContext context)
        {
            // RawValue, being NonSerialized, is expected to be de-serialized in Type derived class
            ID = (ValueID)info.GetValue("ID", typeof(ValueID));
            // Keys must match the names written in GetObjectData.
            Display = (String)info.GetValue("Display", typeof(String));
            Operand = (decimal?)info.GetValue("Operand", typeof(decimal?));
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        virtual public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // RawValue, being NonSerialized, is expected to be serialized in Type derived class
            info.AddValue("ID", ID);
            info.AddValue("Display", Display);
            info.AddValue("Operand", Operand);
        }
        #endregion

        #region IComparable

        /// <summary>
        /// Compares the current object with another object
        /// </summary>
        /// <param name="rhs">object that is compared with the current one</param>
        /// <returns>Less than zero    lhs is less than rhs
        ///          Zero              lhs equals rhs 
        ///          Greater than zero lhs is greater than rhs</returns>
        public int CompareTo(object rhs)
        {
            // Internal cmp supports "Knob Value" vs "Knob Value" and "Knob Value" vs Operand value comparisons
            if (rhs is KnobValue)
                return ID.CompareTo(((KnobValue)rhs).ID);

            // compare by underlying values for now
            return RawValue.CompareTo(Convert.ChangeType(rhs, RawValue.GetType(), CultureInfo.InvariantCulture));
        }
        #endregion

        #region Standard Methods

        public override string ToString()
        {
            // After deserialization RawValue stays null in this class, so this returns an empty
            // string until a derived class sets it.
            if (RawValue == null)
                return String.Empty;

            return RawValue.ToString();
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Two KnobValues, subclasses included, are equal when their IDs compare equal. Any
            // other object is converted to RawValue's type first, e.g. KnobValue(5) equals 5L.
            return this.CompareTo(obj) == 0;
        }
        #endregion

        /// <summary>Returns RawValue as an int</summary>
        public int IntValue
        {
            // A null RawValue gives 0. Strings are parsed with the invariant culture, e.g. "42"
            // gives 42.
            get { return Convert.ToInt32(RawValue, CultureInfo.InvariantCulture); }
        }

        /// <summary>Returns RawValue as a float</summary>
        public float FloatValue
        {
            // Invariant culture means "1.5" parses as 1.5 whatever the local decimal separator is.
            get { return Convert.ToSingle(RawValue, CultureInfo.InvariantCulture); }
        }

        #region Overloaded Operators

        /// <summary>Equality Operator</summary>
        public static bool operator ==(KnobValue val1, KnobValue val2)
        {
            // Casting to object avoids calling this operator again recursively.
            if ((object)val1 == null)
                return ((object)val2 == null);
            return val1.Equals(val2);
        }

        /// <summary>Inequality Operator</summary>
        public static bool operator !=(KnobValue val1, KnobValue val2)
        {
            return !(val1 == val2);
        }
        #endregion


    }
    #endregion

    #region State

    /// <summary>
    /// A State class represents a complete system configuration 
    /// </summary>
    [Serializable]
    public class State : IState, ICloneable
    {
        #region Public Member Fields

        /// <summary>Knobs in the configuration (name, values)</summary>
        public Dictionary<KnobID, KnobData> Knobs = new Dictionary<KnobID, KnobData>();

        /// <summary>Errors in the configuration (name, error)</summary>
        public Dictionary<KnobID, string> Errors = new Dictionary<KnobID, string>();

        /// <summary>Last Proposal</summary>
        public IDictionary<KnobID, ValueID> LastProposal;

        /// <summary>Knob specific flag. If true, the Proposed valuse will only be applied to the OS.</summary>
        public bool ApplyOnly = false;

        public bool Resolved;
        public bool Ordered;
        #endregion

        #region Knob Set Management
        /// <summary>
        /// Method to determine the difference between the supplied state and current state.
        /// The comparisons looks simply at the Enabled and any of Active, Proposed or Committed values changed.
        /// </summary>
        /// <param name="target">target State to diff against</param>
        /// <returns>The difference</returns>
        public Dictionary<KnobID, KnobData> Diff(State target)
        {
            // Return knobs that are different
            var diff = Knobs.Values.Except(target.Knobs.Values, new KnobComparer<KnobData>());
            // Only knobs of this state can appear in the result. A knob present only in target is
            // not reported.
            return diff.ToDictionary(k => k.Configuration.ID);
        }
        #endregion

        public bool Valid
        {
            get;
            set;
        }

        /// <summary>
        /// Flag to indicate that reboot is required to commit changes made to some knobs in this state
        /// </summary>
        public bool RebootRequired
        {
            get;
            set;
        }

        IDictionary<KnobID, IKnob> IState.Knobs
        {
            get
            {
                // A new dictionary is built on every call, so adding to or removing from it does
                // not change Knobs.
                return Knobs.ToDictionary(k => k.Key, v => (IKnob)v.Value);
            }
        }

        IDictionary<KnobID, string> IState.Errors
        {
            get
            {
                // The same dictionary is returned, so changes made through IState.Errors change
                // this state.
                return Errors;
            }
        }

        public IProfile ToProfile()
        {
            var profile = new Profile();
            foreach (var knob in Knobs.Keys)
            {
                // Proposed takes precedence over Active, so each knob needs at least one of them;
                // if both are null, reading ID throws.
                profile.Values.Add(knob, (Knobs[knob].Proposed ?? Knobs[knob].Active).ID);
            }

            return profile;
        }

        public IDictionary<KnobID, IKnob> Diff(IState target)
        {
            IEnumerable<IKnob> d = null;

            //  The Except() extension method is returning an error.
            //  To exercise error handling, wrapping this Linq function in a try-catch for now.
            try
            {
                // Union minus intersection keeps knobs found in only one state or changed between
                // them. Knobs match by the values KnobComparer compares, not by object.
                var comparer = new KnobComparer<IKnob>();
                d = ((IState)this).Knobs.Values.Union(target.Knobs.Values, comparer)    //  First, find all the entries from both states
                                    .Except(((IState)this).Knobs.Values.Intersect(target.Knobs.Values, comparer), comparer); //  Now get rid of the ones that are the same
            }
            catch
            {
            }

            // A knob changed between the states appears twice; this state's version, met first, is kept.
            return d.GroupBy(k => k.ID).ToDictionary(g => g.Key, g => g.First());
        }

        #region Clone

        public object Clone()
        {
            // The dictionaries are new, but the KnobData objects and LastProposal are shared, so
            // editing a knob in the clone also edits it in the original. Resolved, Ordered and
            // ApplyOnly are not copied and start at false.
            return new State()
            {
                Knobs = new Dictionary<KnobID, KnobData>(Knobs),
                LastProposal = LastProposal,
                Errors = new Dictionary<KnobID, string>(Errors),
                Valid = Valid,
                RebootRequired = RebootRequired
            };
        }
        #endregion
    }
    #endregion
}
