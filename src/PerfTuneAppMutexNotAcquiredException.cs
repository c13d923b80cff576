using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Exception thrown by LifetimeManager when it determines that it is a second application instance
    /// </summary>
    [Serializable]
    public class PerfTuneAppMutexNotAcquiredException : Exception, ISerializable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PerfTuneAppMutexNotAcquiredException()
            : base()
        { }

        /// <summary>
        /// Constructor for serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public PerfTuneAppMutexNotAcquiredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}

        /// <summary>
        /// Serialization routine
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No fields are added, so the base data is all the serialization constructor needs to
            // rebuild the exception across the remoting boundary.
            base.GetObjectData(info, context);
        }
    }
}
