using System;

namespace Id.Common.Mapping
{
    /// <summary>
    /// Raised when a value cannot be mapped.
    /// </summary>
    [Serializable]
    public class MappingException : Exception
    {
        public MappingException()
        {
        }

        public MappingException(string message)
            : base(message)
        {
        }

        public MappingException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
