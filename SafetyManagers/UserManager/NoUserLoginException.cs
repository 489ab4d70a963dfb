/*
 * Exception with no message or payload, derived from ApplicationException and identified by its
 * type.
 */
using System;

namespace SafetyManagers.UserManager
{
    public class NoUserLoginException : ApplicationException
    {
        public NoUserLoginException() : base()
        {
        }
    }
}
