using System;

namespace Id.Common.Factory;

/// <summary>
/// Raised when a factory cannot create the requested object.
/// </summary>
[Serializable]
public class FactoryException : Exception
{
    public FactoryException()
    {
    }

    public FactoryException(string message)
        : base(message)
    {
    }

    public FactoryException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
