using System.Collections.Generic;
using System.Reflection;

namespace Id.Common.Mediator;

/// <summary>
/// Lists the assemblies whose handlers AddMediator registers.
/// </summary>
public class MediatorConfiguration
{
    internal IList<Assembly> Assemblies { get; } = new List<Assembly>();

    public MediatorConfiguration RegisterFromAssembly(Assembly assembly)
    {
        Assemblies.Add(assembly);
        return this;
    }
}
