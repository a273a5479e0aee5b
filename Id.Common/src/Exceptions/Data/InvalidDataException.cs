/*
 * Exception with the usual three constructors; its simple name matches
 * System.IO.InvalidDataException, so files importing both namespaces must qualify it.
 */
using System;

namespace Id.Common.Exceptions.Data
{
    /// <summary>
    /// Raised when data breaks a validity rule.
    /// </summary>
    [Serializable]
    public class InvalidDataException : Exception
    {
        public InvalidDataException()
        {
        }

        public InvalidDataException(string message)
            : base(message)
        {
        }

        public InvalidDataException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
