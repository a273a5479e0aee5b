using System;

namespace Id.Common.Exceptions.Data
{
    /// <summary>
    /// Raised when the caller may not reach the requested data; the web layer answers 403.
    /// </summary>
    [Serializable]
    public class DataForbiddenException : Exception
    {
        public DataForbiddenException()
        {
        }

        public DataForbiddenException(string message)
            : base(message)
        {
        }

        public DataForbiddenException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
