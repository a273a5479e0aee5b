using System;

namespace Id.Common.Factory;

/// <summary>
/// Creates instances through the public parameterless constructor.
/// </summary>
public class SimpleFactory<T> : IFactory<T>
{
    public T Create()
    {
        return Activator.CreateInstance<T>();
    }
}
