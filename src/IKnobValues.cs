using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// An interface for dealing with knob values.
    /// </summary>
    /// <remarks>
    /// This class specifies the interface for a knob's values. This interface represents value metadata as well as 
    /// how the value(s) should be manipulated such as precision.  This class doesn't hold the knob's status such as locked, disabled, readonly, etc.
    /// Those are attributes of their own in the IKnob object.
    /// These knob values are are agnostic to the actual Ikc values that support it.
    /// </remarks>
    public interface IKnobValues
    {
        /// <summary>
        /// Gets the active/real-time value of the associated knob.
        /// </summary>
        IValue Active { get; }

        /// <summary>
        /// Gets the boot time value of the associated knob.
        /// </summary>
        IValue Boot { get; }

        /// <summary>
        /// Gets the default value of the associated knob
        /// </summary>
        IValue Default { get; }

        /// <summary>
        /// Gets the proposed value that has been recently submitted to the knob.
        /// </summary>
        IValue Proposed { get; }

        /// <summary>
        /// Gets whether the knob has some hardware controlled value supported in its supported value set
        /// </summary>
        IValue HardwareControlledMode { get; }

        /// <summary>
        /// The knob's whole supported value set as an ordered list, while each member above holds a
        /// single value.
        /// </summary>
        IList<IValue> Supported { get; }

        /// <summary>
        /// A value kept apart from Active, Boot and Proposed; these may differ from one another, so
        /// read the one that fits the question.
        /// </summary>
        IValue Committed { get; }

        /// <summary>
        /// Gets the precision with which to report this value.
        /// </summary>
        /// <remarks>
        /// Interpretation of the precision number will be different based on the data type.
        /// For an integer value, the precision indicates the resolution of the value.  It is more of 
        /// a suggestion than absolute meaning the algorithm can choose to propose the nearest actual
        /// resolution.  For instance, setting the value of 7 with a precision of 5 will result in 5. 
        /// For a float value, the precision indicates the number of decimal positions in which to 
        /// round the number.  For instance, a precision of 3 and a value given oi 0.243566 will result
        /// in 0.243.
        /// </remarks>
        int Precision { get; }
    }
}
