/*
 * Produces copies of one source object, choosing the copy strategy once at construction:
 * ICloneable.Clone when the object supports it, otherwise a public constructor taking a single
 * argument whose type the source equals or derives from. Create delegates to the chosen ICloner,
 * and a null source yields null from every call without any strategy lookup.
 */
using System;
using System.Reflection;

namespace Id.Common.Factory;

public class CloneFactory<T> : IFactory<T>
{
    private T sourceObject;
    private ICloner<T> cloner;

    public CloneFactory(T src)
    {
        sourceObject = src;
        LookupCloneMethod();
    }

    private void LookupCloneMethod()
    {
        if (null == sourceObject)
        {
            return;
        }

        var stp = sourceObject.GetType();

        if (sourceObject is ICloneable)
        {
            cloner = new Cloner<T>();
            return;
        }

        var srct = sourceObject.GetType();
        // The first matching one-argument constructor wins, in the order reflection returns them.
        foreach (var ctor in stp.GetConstructors())
        {
            var prms = ctor.GetParameters();
            if (prms.Length == 1)
            {
                if (srct.Equals(prms[0].ParameterType) || srct.IsSubclassOf(prms[0].ParameterType))
                {
                    cloner = new Instantiator<T>(ctor);
                    break;
                }
            }
        }

        if (null == cloner)
        {
            throw new FactoryException("No copy constructor and type is not cloneable");
        }
    }

    public T Create()
    {
        if (null == sourceObject)
        {
            return sourceObject;
        }

        return cloner.CreateObject(sourceObject);
    }
}
