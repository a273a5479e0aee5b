using System;

namespace Id.Common.Exceptions.Data
{
    /// <summary>
    /// Raised when data refers to a code that does not exist.
    /// </summary>
    [Serializable]
    public class UnknownDataException : Exception
    {
        public UnknownDataException()
        {
        }

        public UnknownDataException(string message)
            : base(message)
        {
        }

        public UnknownDataException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
