using Autofac;
using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base;
using Id.Common.Tools;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.BaseData;

/// <summary>
/// Points a dal wrapper at one of the local test databases.
/// </summary>
internal sealed class TestConnections(string database) : IConnectionStringProvider
{
    public string GetConnectionString(TenantInfo Tenant, string[] defaultContextNames) => Db.ConnectionString(database);
}

/// <summary>
/// Tests that resolve managers through ManagerFactory share the global container, so they run one
/// after the other.
/// </summary>
[CollectionDefinition(Name)]
public sealed class ManagersContainer
{
    public const string Name = "CalreRex managers container";

    /// <summary>
    /// Registers every class of the given assemblies under its interfaces, as the hosts do.
    /// </summary>
    public static void Use(params System.Reflection.Assembly[] assemblies)
    {
        var builder = new ContainerBuilder();
        builder.RegisterAssemblyTypes(assemblies).Where(t => !t.IsAbstract).AsImplementedInterfaces();
        GlobalAutofacContainer.Container = builder.Build();
    }
}
