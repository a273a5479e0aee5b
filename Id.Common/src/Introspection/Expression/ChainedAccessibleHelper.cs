/*
 * Evaluates a dotted path by passing each holder's result on to the next, starting from the source
 * object.
 */
using Id.Common.Introspection;
using System;
using System.Collections.Generic;

namespace Id.Common.Introspection.Expression;

internal sealed class ChainedAccessibleHelper : IAccessibleHelper
{
    private IList<IAccessibleHolder> holders = new List<IAccessibleHolder>();

    public ChainedAccessibleHelper()
    {
    }

    public void AddHolder(IAccessibleHolder holder)
    {
        holders.Add(holder);
    }

    public Object Evaluate(Object source)
    {
        var curobj = source;
        foreach (var holder in holders)
        {
            curobj = holder.GetValue(curobj);
            // Stopping at the first null means later holders never get a null target; e.g. for
            // a.b.c with a null b the result is null.
            if (null == curobj)
                break;
        }
        return curobj;
    }
}
