/*
 * Base exception for data problems; DuplicateDataException and InvalidDataException derive from
 * it, so one catch of this type covers both.
 */
using System;
using System.Runtime.Serialization;

namespace BriroDor.Base
{
    public class DataException : Exception
    {
        public DataException()
        {

        }

        public DataException(string message) : base(message)
        {
        }

        public DataException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
