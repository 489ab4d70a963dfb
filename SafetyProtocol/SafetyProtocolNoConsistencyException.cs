using System;

namespace SafetyProtocol
{
    /// <summary>
    /// Exception for mismatches between sets of key parameters.
    /// </summary>
    public class SafetyProtocolNoConsistencyException : SafetyProtocolException
    {
        /// <summary>
        /// Initialize an instance of <see cref="SafetyProtocol.SafetyProtocolNoConsistencyException"/> class.
        /// </summary>
        public SafetyProtocolNoConsistencyException()
        {
        }
    }
}
