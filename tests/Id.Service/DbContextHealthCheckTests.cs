/*
 * Two dal wrappers are built over one database and differ only in the table their model maps. Both
 * context types get a provider that returns calrerex_base. The wrappers are registered under the
 * names that AddDbContextHealthCheck later uses to find them. A health check service then runs
 * both checks in a fake request scope and reports an entry per check.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base;
using Id.Common.Tools;
using Id.Service.Support;
using Id.Service.WebApiCore.Diagnostics;
using Id.Tests.Infrastructure;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Xunit;

namespace Id.Tests.Service;

/// <summary>
/// Runs the database health checks the way the hosts register them, on calrerex_base (which has the
/// table bapplic and no table h11_missing). The checks open their dal through the global container.
/// </summary>
[Collection("CalreRex managers container")]
public class DbContextHealthCheckTests
{
    /// <summary>
    /// The same one-column entity is mapped by both contexts, so the two outcomes differ only in
    /// whether the mapped table exists.
    /// </summary>
    public class Row
    {
        public uint NUMENR_XX { get; set; }
    }

    public class SchemaContext : BaseDbContext
    {
        public SchemaContext() { }
        public SchemaContext(DbContextOptions<SchemaContext> options) : base(options) { }
        protected override void OnModelCreating(ModelBuilder modelBuilder) => modelBuilder.Entity<Row>().ToTable("bapplic").HasKey(r => r.NUMENR_XX);
    }

    public class MissingTableContext : BaseDbContext
    {
        public MissingTableContext() { }
        public MissingTableContext(DbContextOptions<MissingTableContext> options) : base(options) { }
        protected override void OnModelCreating(ModelBuilder modelBuilder) => modelBuilder.Entity<Row>().ToTable("h11_missing").HasKey(r => r.NUMENR_XX);
    }

    public interface ISchemaDal : IDalWrapper { }
    public interface IMissingTableDal : IDalWrapper { }

    public class SchemaDal(TenantInfo tenant) : AbstractEfMySqlDalWrapper<SchemaContext>(tenant), ISchemaDal
    {
        /// <summary>
        /// The name list is handed to the connection-string provider, and Connections ignores it.
        /// </summary>
        protected override string[] GetDefaultContextNames() => ["Base"];
    }

    public class MissingTableDal(TenantInfo tenant) : AbstractEfMySqlDalWrapper<MissingTableContext>(tenant), IMissingTableDal
    {
        protected override string[] GetDefaultContextNames() => ["Base"];
    }

    private class Connections : IConnectionStringProvider
    {
        /// <summary>
        /// Ignores both the tenant and the context names and always returns calrerex_base.
        /// </summary>
        public string GetConnectionString(TenantInfo Tenant, string[] defaultContextNames) => Db.ConnectionString("calrerex_base");
    }

    [Fact]
    public async Task TheDatabaseIsHealthyOnlyWhenEveryTableExists()
    {
        // Each closed wrapper type is given the provider explicitly before the container that
        // creates the dals is built.
        AbstractEfMySqlDalWrapper<SchemaContext>.ConnectionStringProvider = new Connections();
        AbstractEfMySqlDalWrapper<MissingTableContext>.ConnectionStringProvider = new Connections();
        var config = new ContainerConfigurator();
        config.Init();
        // The string is the registration name, and it must match the second argument of
        // AddDbContextHealthCheck below.
        config.RegisterDalWrapper<SchemaDal, ISchemaDal>("SchemaWrapper");
        config.RegisterDalWrapper<MissingTableDal, IMissingTableDal>("MissingTableWrapper");
        GlobalAutofacContainer.Container = config.BuildContainer();

        // HealthCheckService needs logging; TenantInfo is registered as scoped, and the accessor
        // lets code outside a request reach the current HttpContext.
        var services = new ServiceCollection().AddLogging().AddScoped<TenantInfo>().AddHttpContextAccessor();
        services.AddHealthChecks()
            .AddDbContextHealthCheck<ISchemaDal>("schema", "SchemaWrapper")
            .AddDbContextHealthCheck<IMissingTableDal>("missing", "MissingTableWrapper");
        using var provider = services.BuildServiceProvider();
        using var scope = provider.CreateScope();
        // No request is running, so a DefaultHttpContext whose RequestServices is the scope stands
        // in for one; the scoped TenantInfo can be resolved through it.
        provider.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext { RequestServices = scope.ServiceProvider };

        var report = await provider.GetRequiredService<HealthCheckService>().CheckHealthAsync();

        Assert.Equal(HealthStatus.Healthy, report.Entries["schema"].Status);
        // A missing table yields Degraded rather than Unhealthy, with a description that names the
        // cause.
        Assert.Equal(HealthStatus.Degraded, report.Entries["missing"].Status);
        Assert.Contains("tables are missing", report.Entries["missing"].Description);
    }
}
