/*
 * Profile holds a named map of knob IDs to value IDs plus free-form string metadata, keeps
 * creation and last-modified times in UTC, and converts itself to and from an XML document.
 * Changing the name, the visibility flag, or either dictionary moves the modified time forward
 * through UpdateTimeStamp, and the dictionaries' Changed events call it too. FromXml builds the
 * object with the public constructor, then overwrites fields directly, restoring the stored dates
 * last. Any parsing or loading failure returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Represents a concrete profile
    /// </summary>
    ///
    [Serializable]
    public class Profile: IProfile
    {
        /// <summary>
        /// The indentation mirrors the XML shape: id, name and version are attributes of the
        /// profile element, each value sits under values, and each item sits under metadata.
        /// </summary>
        private const string XML_ELEM_PROFILE = "profile";
            private const string XML_ATTR_ID = "id";
            private const string XML_ATTR_NAME = "name";
            private const string XML_ATTR_VERSION = "version";
            private const string XML_ELEM_USERVIS = "userVisible";
            private const string XML_ELEM_CREATED = "dateCreated";
            private const string XML_ELEM_MODIFIED = "dateModified";
            private const string XML_ELEM_VALUES = "values";
                private const string XML_ELEM_VALUE = "value";
            private const string XML_ELEM_METADATA = "metadata";
                private const string XML_ELEM_METADATA_ITEM = "item";

        /// <summary>
        /// ToXml always writes this version, and FromXml accepts it or a missing version attribute.
        /// </summary>
        private const string XML_VAL_VERSION1 = "1.0";

        private readonly ProfileID profileID;
        private string profileName;

        /// <summary>
        /// Dates are stored in UTC; the Created and Modified getters convert them to local time.
        /// </summary>
        DateTime dateCreated = DateTime.UtcNow;
        DateTime dateModified;

        bool userVisible = true;

        /// <summary>
        /// Create a profile
        /// </summary>
        public Profile(ProfileID id, string name)
        {
            // The Values and Metadata setters replace the dictionary, so they attach these handlers
            // again to the new instance.
            profileValues.Changed += (dict, args) =>
                {
                    UpdateTimeStamp();
                };
            metadata.Changed += (dict, args) =>
                {
                    UpdateTimeStamp();
                };

            // A null ID or one whose string is empty gets a generated ID, and a null or empty name
            // falls back to that ID's string.
            this.profileID = id != null && id.ToString().Length > 0 ? id : CreateProfileID();
            this.profileName = name != null && name.Length > 0 ? name : profileID.ToString();
            // A new profile starts with Modified equal to Created.
            this.dateModified = dateCreated;
        }

        public Profile()
            : this(null, null)
        {
        }

        public Profile(string name)
            : this(null, name)
        {
        }

        public Profile (ProfileID id)
            : this(id, null)
        {
        }

        /// <summary>
        /// Profile identifier
        /// </summary>
        public ProfileID ID
        {
            get { return this.profileID; }
        }

        /// <summary>
        /// Profile name
        /// </summary>
        public string Name
        {
            get { return this.profileName; }
            set
            {
                // The comparison ignores case, so renaming "Fan" to "FAN" keeps "Fan" and leaves
                // the timestamp unchanged.
                if (string.Compare(this.profileName, value, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    this.profileName = value !=null && value.Length > 0 ? value : this.profileID.ToString();
                    UpdateTimeStamp();
                }
            }
        }

        /// <summary>
        /// The time this profile was created (in local time)
        /// </summary>
        public DateTime Created
        {
            get { return dateCreated.ToLocalTime(); }
        }

        /// <summary>
        /// The time this profile was last modified (in local time)
        /// </summary>
        public DateTime Modified
        {
            get { return dateModified.ToLocalTime(); }
        }

        /// <summary>
        /// For custom profiles (outside of the machine driver scope), set to true to show it in the UI
        /// </summary>
        public bool UserVisible
        {
            get { return userVisible;}
            set
            {
                if (this.userVisible != value)
                {
                    this.userVisible = value;
                    UpdateTimeStamp();

                }
            }

        }
        /// <summary>
        /// Values
        /// </summary>
        public IDictionary<KnobID, ValueID> Values
        {
            get { return this.profileValues; }
            // The given dictionary is wrapped in a new MonitoredDictionary, so the handler must be
            // attached again. The timestamp moves even when the contents are identical.
            set { this.profileValues = new MonitoredDictionary<KnobID, ValueID>(value);
                    this.profileValues.Changed += (dict, args) =>
                    {
                        UpdateTimeStamp();
                    };
                    UpdateTimeStamp();
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this instance exists when the
        /// constructor attaches its handler.
        /// </summary>
        private MonitoredDictionary<KnobID, ValueID> profileValues = new MonitoredDictionary<KnobID, ValueID>();

        /// <summary>
        /// Other metadata stored with the profile
        /// </summary>
        public IDictionary<string, string> Metadata
        {
            get { return this.metadata; }
            set { this.metadata = new MonitoredDictionary<string, string>(value);
            this.metadata.Changed += (dict, args) =>
                {
                    UpdateTimeStamp();
                };
            UpdateTimeStamp();
            }
        }

        private MonitoredDictionary<string, string> metadata = new MonitoredDictionary<string, string>();

        /// <summary>
        /// Convert this runtime profile to xml
        /// </summary>
        public XDocument ToXml()
        {
            // Keys and values are written through ToString, and FromXml rebuilds them with the
            // KnobID and ValueID string constructors. A round trip therefore depends on those two
            // matching.
            var doc = new XDocument(
                new XElement(XML_ELEM_PROFILE,
                    new XAttribute(XML_ATTR_ID, profileID),
                    new XAttribute(XML_ATTR_NAME, profileName),
                    new XAttribute(XML_ATTR_VERSION, XML_VAL_VERSION1),
                    new XElement(XML_ELEM_USERVIS, userVisible),
                    new XElement(XML_ELEM_CREATED, dateCreated),
                    new XElement(XML_ELEM_MODIFIED, dateModified),
                    new XElement(XML_ELEM_VALUES, (from v in Values select new XElement(XML_ELEM_VALUE, new XAttribute(XML_ATTR_NAME, v.Key.ToString()), v.Value.ToString()))),
                    new XElement(XML_ELEM_METADATA, from v in this.Metadata select new XElement(XML_ELEM_METADATA_ITEM, new XAttribute(XML_ATTR_NAME, v.Key), v.Value))
            ));
            return doc;
        }

        public override string ToString()
        {
            // The invariant culture keeps the output the same whatever the thread's culture.
            return string.Format(CultureInfo.InvariantCulture, "Profile \"{0}\" (ID={1}), UserVisible = {2}, Created = {3}, Modified = {4}, {5} Values", profileName, profileID.ToString(), userVisible, dateCreated, dateModified, profileValues.Count);
        }

        private void UpdateTimeStamp()
        {
            this.dateModified = DateTime.UtcNow;
        }

        #region XML
        public static Profile FromXml(string filePath)
        {
            try
            {
                // With DTDs prohibited and no resolver, a document carrying a DOCTYPE fails to
                // load, which ends in null here, and no external resources are fetched.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(filePath, settings))
                {
                    return FromXml(XDocument.Load(reader));
                }
            }
            catch(Exception)
            {
                // A missing file, an unreadable file or malformed XML all end here as null.
                return null;
            }
        }

        public static Profile FromXml(XDocument doc)
        {
            try
            {
                var root = doc.Root;
                var xmlVer = root.Attribute(XML_ATTR_VERSION);
                // The version is read as a float. "1.0" or "1" passes, "2.0" returns null, and a
                // value that is not numeric throws and becomes null.
                if (xmlVer == null || 1.0f == (float) xmlVer)
                {
                    var p = new Profile(new ProfileID((string) root.Attribute(XML_ATTR_ID)), (string) root.Attribute(XML_ATTR_NAME));

                    // The userVisible element is required: casting a missing element to bool
                    // throws, so the whole load returns null.
                    p.userVisible = (bool)root.Element(XML_ELEM_USERVIS);

                    var elemValues = root.Element(XML_ELEM_VALUES);
                    if (elemValues != null)
                        p.Values = elemValues.Elements(XML_ELEM_VALUE).ToDictionary(k => new KnobID(k.Attribute(XML_ATTR_NAME).Value), v => new ValueID(v.Value));

                    var metadataroot = root.Element(XML_ELEM_METADATA);
                    if (metadataroot != null)
                        p.Metadata = metadataroot.Elements(XML_ELEM_METADATA_ITEM).ToDictionary(k => k.Attribute(XML_ATTR_NAME).Value, v => v.Value);

                    // The dates are restored after the Values and Metadata setters, because those
                    // setters stamp the modified time with the load time. Missing date elements
                    // throw and produce null.
                    p.dateCreated = (DateTime) root.Element(XML_ELEM_CREATED);
                    p.dateModified = (DateTime)root.Element(XML_ELEM_MODIFIED);

                    return p;
                }
                return null;
            }
            catch(Exception)
            {
                return null;
            }
        }
        #endregion

        private static ProfileID CreateProfileID()
        {
            DateTime time = DateTime.UtcNow;
            // The result is the UTC date and time as yyyyMMdd-HHmmssfff, a hyphen, then the Base64
            // form of a new GUID. The 16 GUID bytes give 24 characters; trimming "==" leaves 22,
            // and '/' becomes '_'. Because 22 is wider than the width of 8, no padding is added.
            return new ProfileID(string.Format(CultureInfo.InvariantCulture, "{0:0000}{1:00}{2:00}-{3:00}{4:00}{5:00}{6:000}-{7:8}", time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second, time.Millisecond, Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Replace('/','_').TrimEnd(new char[]{'='})));
        }
    }
}
