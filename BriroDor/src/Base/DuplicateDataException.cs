/*
 * DataException subtype that callers can catch alone or through DataException; its constructors
 * only forward their arguments, so it adds no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace BriroDor.Base
{
    public class DuplicateDataException : DataException
    {
        public DuplicateDataException()
        {

        }

        public DuplicateDataException(string message) : base(message)
        {
        }

        public DuplicateDataException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DuplicateDataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
