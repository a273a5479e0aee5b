/*
 * Authorization error derived from SecurityException, so handlers that catch SecurityException
 * also receive it. It has the standard exception constructors, including the protected one used by
 * runtime serialization.
 */
namespace Id.Security.Base
{
    using System;

    [Serializable]
    public class UnauthorizedException : SecurityException
    {
        public UnauthorizedException() : base()
        {
        }

        public UnauthorizedException(string message) : base(message)
        {
        }

        public UnauthorizedException(string message, System.Exception inner) : base(message, inner)
        {
        }

        protected UnauthorizedException(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
