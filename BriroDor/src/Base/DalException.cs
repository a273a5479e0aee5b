/*
 * Exception for data-access failures, with the usual four constructors (including the
 * serialization one) that pass their arguments straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace BriroDor.Base
{
    public class DalException : Exception
    {
        public DalException()
        {

        }

        public DalException(string message) : base(message)
        {
        }

        public DalException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DalException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
