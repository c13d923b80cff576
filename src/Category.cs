using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO;


namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Implementation of a category that users can browse.
    /// </summary>
    [Serializable]
    public sealed class Category : ICategory
    {
         
        /// <summary>
        /// Gets the path to this category.
        /// </summary>
        public string Path
        {
            get;
            private set;
        }

         /// <summary>
        /// Gets the expected order in which this category should be sorted or displayed.
        /// </summary>
        public uint? Order
        {
            get;
            private set;
        }


        private IDictionary<string, string> m_Metadata;

        /// <summary>
        /// Gets a read-only view of the metadata associated with this object.
        /// </summary>
        /// <remarks>
        /// This collection defaults to an empty collection.
        /// </remarks>
        public IDictionary<string, string> Metadata
        {
            get
            {
                // Each read returns a new read-only wrapper over the private dictionary rather
                // than a copy; writes through it throw NotSupportedException.
                return new ReadOnlyDictionary<string, string>(m_Metadata);
            }
        }

        /// <summary>
        /// Instantiates a category object
        /// </summary>
        /// <param name="path">The path to the category, including its name. Forward slashes define
        /// a path (sub-categories)</param>
        /// <param name="order">Expected order in which this category should be shown</param>
        public Category(string path, uint? order)
            : this(path, order, null)
        { }


        /// <summary>
        /// Instantiates a category object
        /// </summary>
        /// <param name="path">The path to the category, including its name. Forward slashes define
        /// a path (sub-categories)</param>
        /// <param name="order">Expected order in which this category should be shown</param>
        /// <param name="metadata">A collection of metadata to associate with this category</param>
        public Category(string path, uint? order, IDictionary<string, string> metadata)
        {
            this.Path = path;
            this.Order = order;

            if (metadata != null)
            {
                // The caller's dictionary is copied, so later changes by the caller do not reach
                // this category.
                this.m_Metadata = new Dictionary<string, string>(metadata);
            }
            else
            {
                // Null metadata becomes an empty dictionary, so Metadata never wraps null and
                // never returns null.
                this.m_Metadata = new Dictionary<string, string>();
            }
        }
    }
}
