/*
 * Copies an object through its ICloneable.Clone, casting the result back to T.
 */
using System;

namespace Id.Common.Factory;

internal sealed class Cloner<T> : ICloner<T>
{
    public Cloner()
    {
    }

    public T CreateObject(T src)
    {
        return (T)((ICloneable)src).Clone();
    }
}
