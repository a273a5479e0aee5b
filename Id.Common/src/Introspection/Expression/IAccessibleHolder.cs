using System;

namespace Id.Common.Introspection.Expression;

/// <summary>
/// Reads one member or parameterless method of an object.
/// </summary>
public interface IAccessibleHolder
{
    Object GetValue(Object target);

    Type GetReturnType();
}
