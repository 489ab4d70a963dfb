/*
 * Declares two exceptions with no data; one derives from ApplicationException, the other directly
 * from Exception.
 */
using System;

namespace SafetyManagers.UserManager
{
    public class UserNotAllowedException : ApplicationException
    {
        public UserNotAllowedException()
            : base()
        {
		}
	}

    public class UserPasswordNotValidException : Exception
    {
        public UserPasswordNotValidException()
            : base()
        {
        }
    }
}
