using System;

namespace Id.Common.Exceptions.Data
{
    /// <summary>
    /// Raised when requested data does not exist; the web layer answers 404.
    /// </summary>
    [Serializable]
    public class DataNotFoundException : Exception
    {
        public DataNotFoundException()
        {
        }

        public DataNotFoundException(string message)
            : base(message)
        {
        }

        public DataNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
