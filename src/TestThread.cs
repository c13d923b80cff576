using System;

namespace Intel.PerfTune.RemotingBoundary2
{
    #region TestState

    /// <summary>
    /// A TestState enum specifies test state 
    /// </summary>
    public enum TestState
    {
        /// <summary>
        /// Uninitialized is 0, so it is the value of any TestState field never assigned, such as
        /// Status of a new TestCompletedEventArgs.
        /// </summary>
        Uninitialized,  // Test is not initialized
        Ready,          // Test has been initialized but is not running yet
        Running,        // Test is running
        Completed,      // Test had completed successfully
        Aborting,       // Test is aborting
        Aborted,        // Test had been aborted
        /// <summary>
        /// Members are numbered from 0 in this order, so inserting or reordering members changes
        /// the numbers that stored or remoted values carry.
        /// </summary>
        Faulted         // Test has not completed due to an error
    }

    #endregion

    #region TestCompletedEventArgs

    /// <summary>Provides information about the async operation that just completed.</summary>
    [Serializable]
    public class TestCompletedEventArgs : EventArgs
    {
        /// <summary>Gets ID of the test that just completed</summary>
        public TestID Test { get; set; }

        /// <summary>Gets the unique identifier for the async operation.</summary>
        public string UserState { get; set; }

        /// <summary>Gets the test state upon completion</summary>
        public TestState Status { get; set; }

        /// <summary>Gets the result after the test execution is completed</summary>
        /// <value>The Value must be set upon test completion</value>
        public string Result { get; protected set; }

        /// <summary>Gets any error that occurred during the async at text execution.</summary>
        ///<value>The Error must be set if test execution resulted in exception</value>
        public Exception Error { get; protected set; }
    }

    #endregion
}
