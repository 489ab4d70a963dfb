/*
 * ApplicationException subtype with no message or extra data, told apart from others only by its
 * type.
 */
using System;

namespace SafetyManagers.SafetySystemManager
{
    public class SafetySystemConfigurationNotAvailableException : ApplicationException
    {
        public SafetySystemConfigurationNotAvailableException() : base()
        {
        }
    }
}
