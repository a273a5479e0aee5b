/*
 * DataException subtype that callers can catch alone or through DataException; its four
 * constructors only forward their arguments and add no state.
 */
using System;
using System.Runtime.Serialization;

namespace BriroDor.Base
{
    public class InvalidDataException : DataException
    {
        public InvalidDataException()
        {

        }

        public InvalidDataException(string message) : base(message)
        {
        }

        public InvalidDataException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidDataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
