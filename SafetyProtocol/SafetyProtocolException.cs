using System;

namespace SafetyProtocol
{
    /// <summary>
    /// Describes general non-critical exception that
    /// may appear while using the safety protocol.
    /// </summary>
    public class SafetyProtocolException : System.Exception
    {
        /// <summary>
        /// Initialize an instance of <see cref="SafetyProtocol.SafetyProtocolException"/> class.
        /// </summary>
        public SafetyProtocolException()
        {
        }
    }
}
