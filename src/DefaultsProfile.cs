using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A class representing a profile of knob sliders with known default values
    /// </summary>
    [System.Serializable]
    public class DefaultsProfile : IProfile
    {
        /// <summary>
        /// A collection of knob slider -> value combinations that make
        /// the hardware on the system run at the default speed as it was
        /// delivered to the hardware manufacturer.
        /// </summary>
        protected IDictionary<KnobID, ValueID> values;

        /// <summary>
        /// Metadata for the profile as determined by the underlying service.
        /// </summary>
        protected IDictionary<string, string> metadata;

        /// <summary>
        /// Unique identifier for the object
        /// </summary>
        protected ProfileID id = new ProfileID("Defaults");

        /// <summary>
        /// Creation time for this profile
        /// </summary>
        protected System.DateTime timeStamp = System.DateTime.UtcNow;

        /// <summary>
        /// Creates a new Defaults profile
        /// </summary>
        /// <param name="defaultValues">The overclock settings loaded from the hardware at service launch</param>
        public DefaultsProfile(IDictionary<KnobID, ValueID> defaultValues)
        {
            // The caller's dictionary is wrapped rather than copied, so later changes by the
            // caller show through Values, while writes through Values throw. A null argument makes
            // the wrapper constructor throw ArgumentNullException.
            this.values = new ReadOnlyDictionary<KnobID, ValueID>(defaultValues);
            this.metadata = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the unique identifier for the object
        /// </summary>
        public ProfileID ID
        {
            get { return this.id; }
        }

        /// <summary>
        /// Returns the 'default' name.
        /// </summary>
        public string Name
        {
            get
            {
                // The name is constant, whatever values the profile holds.
                return "Defaults";
            }
            set
            {
                // Every setter on this profile throws, so callers that assign IProfile members
                // generically must skip it.
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Returns the time when this object was loaded at the service.
        /// </summary>
        public System.DateTime Created
        {
            // timeStamp is captured once in UTC and converted on each read, so Created and
            // Modified always return the same value.
            get { return this.timeStamp.ToLocalTime(); }
        }

        /// <summary>
        /// Returns the time when this object was loaded at the service.
        /// </summary>
        public System.DateTime Modified
        {
            get { return this.timeStamp.ToLocalTime(); }
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool UserVisible
        {
            get
            {
                return false;
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Returns a collecion of knob slider -> value combinations.
        /// </summary>
        public IDictionary<KnobID, ValueID> Values
        {
            get
            {
                return this.values;
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Gets the collection of metadata for the object.
        /// </summary>
        public IDictionary<string, string> Metadata
        {
            get
            {
                // The setter throws, but the dictionary returned here is mutable and starts empty,
                // so entries can still be added through this getter.
                return this.metadata;
            }

            set
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        /// <returns>Not implemented</returns>
        public XDocument ToXml()
        {
            throw new System.NotImplementedException();
        }
    }
}
