using System;

namespace Id.Common.Introspection.Expression;

/// <summary>
/// Evaluates one placeholder of an expression against a source object.
/// </summary>
public interface IAccessibleHelper
{
    Object Evaluate(Object source);
}
