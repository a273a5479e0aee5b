/*
 * Raised when a method search by name and parameter count finds nothing; a ReflectionException
 * subtype with the usual constructors, serialization included.
 */
using System;
using System.Runtime.Serialization;

namespace Id.Common.Introspection;

[Serializable]
public class NoSuchMethodException : ReflectionException
{
    public NoSuchMethodException()
    {
    }

    public NoSuchMethodException(string message)
        : base(message)
    {
    }

    public NoSuchMethodException(string message, Exception inner)
        : base(message, inner)
    {
    }

    protected NoSuchMethodException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
