using System.Collections.Generic;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// A category that users can browse.
    /// </summary>
    public interface ICategory
    {
        /// <summary>
        /// Gets the path to this category; forward slashes separate sub-categories.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Gets the expected order in which this category should be sorted or displayed.
        /// </summary>
        uint? Order { get; }

        /// <summary>
        /// Gets the metadata associated with this category.
        /// </summary>
        IDictionary<string, string> Metadata { get; }
    }
}
