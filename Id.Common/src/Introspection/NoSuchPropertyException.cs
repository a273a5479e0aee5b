/*
 * Raised when IntrospectionHelper knows no member by the given name; deriving from
 * ReflectionException lets one catch cover it and other reflection failures.
 */
using System;
using System.Runtime.Serialization;

namespace Id.Common.Introspection;

[Serializable]
public class NoSuchPropertyException : ReflectionException
{
    public NoSuchPropertyException()
    {
    }

    public NoSuchPropertyException(string message)
        : base(message)
    {
    }

    public NoSuchPropertyException(string message, Exception inner)
        : base(message, inner)
    {
    }

    protected NoSuchPropertyException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
