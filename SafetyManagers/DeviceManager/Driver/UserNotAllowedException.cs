using System;

namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// The exception that is thrown when user's role is not sufficient to perform an operation
    /// </summary>
    public class UserNotAllowedException : Exception
    {
        /// <summary>
        /// Takes no message, so the catch site must supply any text shown to the user.
        /// </summary>
        public UserNotAllowedException() : base()
        {
        }
    }
}
