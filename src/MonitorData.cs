using System;
using System.Collections.Generic;

using System.IO;


namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Default concrete implementation of the IMonitor interface.
    /// </summary>
    [Serializable]
    public sealed class MonitorData : IMonitor, ICloneable
    {
        /// <summary>
        /// The unique identifier for this object.
        /// </summary>
        public MonitorID ID
        {
            get;
            set;
        }



        /// <summary>
        /// Collection of metadata name-value pairs.
        /// </summary>
        public IDictionary<string, string> Metadata
        {
            get;
            set;
        }



        /// <summary>
        /// Gets the category of this monitor
        /// </summary>
        public ICategory Category
        {
            get;
            set;
        }


        /// <summary>
        /// This is the value that is the lowest allowed by this monitor
        /// </summary>
        public IValue Min
        {
            get;
            set;
        }


        /// <summary>
        /// This is the value that is the highest allowed by this monitor
        /// </summary>
        public IValue Max
        {
            get;
            set;
        }


        /// <summary>
        /// A dictionary of threshold levels => value
        /// </summary>
        public IDictionary<EnThreshold, IValue> Thresholds
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a copy of this object with copies of its identifiers, metadata,
        /// category, limits and thresholds.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            MonitorData data = new MonitorData();

            // The identifier is rebuilt from its string form, so the clone shares no ID object
            // with the original.
            data.ID = this.ID == null ? null : new MonitorID(this.ID.ToString());
            data.Metadata = this.Metadata == null ? null : new Dictionary<string, string>(this.Metadata);
            // The new Category copies the metadata it is given, so the clone's category metadata
            // is independent of the original's.
            data.Category = this.Category == null ? null : new Category(this.Category.Path, this.Category.Order, this.Category.Metadata);

            // Min and Max are rebuilt from their value ID alone; the original IValue objects are
            // not shared, and only their IDs carry over.
            data.Min = this.Min == null ? null : new Value(new ValueID(this.Min.ID.ToString()));
            data.Max = this.Max == null ? null : new Value(new ValueID(this.Max.ID.ToString()));
            // The clone always has a non-null Thresholds dictionary, empty when the original has
            // none; null threshold values stay null.
            data.Thresholds = new Dictionary<EnThreshold, IValue>();

            if (this.Thresholds != null)
            {
                foreach (KeyValuePair<EnThreshold, IValue> item in this.Thresholds)
                {
                    data.Thresholds.Add(item.Key, item.Value == null ? null : new Value(new ValueID(item.Value.ID.ToString())));
                }
            }

            return data;
        }
    }
}
