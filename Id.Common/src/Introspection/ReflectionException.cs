/*
 * Base exception for the introspection code; readers and writers wrap reflection errors in it, and
 * the more specific lookup exceptions derive from it.
 */
using System;
using System.Runtime.Serialization;

namespace Id.Common.Introspection;

[Serializable]
public class ReflectionException : Exception
{
    public ReflectionException()
    {
    }

    public ReflectionException(string message)
        : base(message)
    {
    }

    public ReflectionException(string message, Exception inner)
        : base(message, inner)
    {
    }

    protected ReflectionException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
