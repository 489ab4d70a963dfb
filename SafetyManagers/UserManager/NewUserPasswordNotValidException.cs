/*
 * ApplicationException subtype with no message or data, recognised only by its type.
 */
using System;

namespace SafetyManagers.UserManager
{
    public class NewUserPasswordNotValidException : ApplicationException
    {
        public NewUserPasswordNotValidException() : base()
        {
        }
    }
}
