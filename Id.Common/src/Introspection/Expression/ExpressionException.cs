/*
 * Signals failures while reading expression accessors; deriving from ReflectionException lets one
 * catch of that type cover these too.
 */
using Id.Common.Introspection;
using System;
using System.Runtime.Serialization;

namespace Id.Common.Introspection.Expression;

[Serializable]
public class ExpressionException : ReflectionException
{
    public ExpressionException()
    {
    }

    public ExpressionException(string message)
        : base(message)
    {
    }

    public ExpressionException(string message, Exception inner)
        : base(message, inner)
    {
    }

    protected ExpressionException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
