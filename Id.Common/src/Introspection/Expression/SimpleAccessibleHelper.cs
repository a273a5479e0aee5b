/*
 * Evaluates an undotted placeholder by handing the source, null included, straight to its one
 * accessor.
 */
using Id.Common.Introspection;
using System;

namespace Id.Common.Introspection.Expression;

internal sealed class SimpleAccessibleHelper : IAccessibleHelper
{
    private IAccessibleHolder holder;

    public SimpleAccessibleHelper(IAccessibleHolder holder)
    {
        this.holder = holder;
    }

    public Object Evaluate(Object source)
    {
        return holder.GetValue(source);
    }
}
