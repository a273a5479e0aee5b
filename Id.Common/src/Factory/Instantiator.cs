/*
 * Copies an object by invoking a stored one-argument constructor with the source as its only
 * argument.
 */
using System;
using System.Reflection;

namespace Id.Common.Factory;

internal sealed class Instantiator<T> : ICloner<T>
{
    private ConstructorInfo constructor;

    public Instantiator(ConstructorInfo ctor)
    {
        constructor = ctor;
    }

    public T CreateObject(T src)
    {
        try
        {
            return (T)(constructor.Invoke([src]));
        }
        catch (TargetInvocationException te)
        {
            // Rethrowing the inner exception surfaces the copy constructor's own error rather than
            // the reflection wrapper; other invocation failures become FactoryException.
            if (null != te.InnerException)
            {
                throw te.InnerException;
            }
            throw new FactoryException("Can't call copy constructor");
        }
        catch (Exception e)
        {
            throw new FactoryException("Failed to create object", e);
        }
    }
}
