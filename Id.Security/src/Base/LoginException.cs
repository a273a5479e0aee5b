/*
 * Login error derived from SecurityException. LoginValidation.IsValid throws it when a stored
 * token's ConnectionValidity has already passed. The protected constructor supports runtime
 * serialization.
 */
using System;

namespace Id.Security.Base
{
    [Serializable]
    public class LoginException : SecurityException
    {
        public LoginException()
        {
        }

        public LoginException(string message) : base(message)
        {
        }

        public LoginException(string message, Exception inner) : base(message, inner)
        {
        }

        protected LoginException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
