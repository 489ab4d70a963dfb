/*
 * Derives from Exception, not ApplicationException like the other exceptions in this namespace, so
 * catch (ApplicationException) does not catch it.
 */
using System;

namespace SafetyManagers.UserManager
{
    public class PasswordFileCorruptedErrorException : Exception
    {
        public PasswordFileCorruptedErrorException() : base()
        {
        }
    }
}
