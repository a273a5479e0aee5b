using System;
using System.Linq;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Z.EntityFramework.Plus;

namespace BriroDor.EntityFramework.Core.Base.Internal;

internal static class DbProviderHelper
{
    /// <summary>
    /// Provider names must match exactly; three MySQL providers share one type, and any other
    /// provider throws.
    /// </summary>
    internal static DatabaseType GetDatabaseType(this IEfDal dal)
    {
        return dal.Context.Database.ProviderName switch
        {
            "Microsoft.EntityFrameworkCore.SqlServer" => DatabaseType.SqlServer,
            "MySql.Data.EntityFrameworkCore" => DatabaseType.MySQL,
            "Pomelo.EntityFrameworkCore.MySql" => DatabaseType.MySQL,
            "Microting.EntityFrameworkCore.MySql" => DatabaseType.MySQL,
            _ => throw new InvalidOperationException("Cannot determine database type")
        };
    }

    /// <summary>
    /// Gets a queryable for the specified entity that applies locking if it is supported
    /// by the underlying database.  For example it applies a locking table hint
    /// for SQL Server
    /// </summary>
    internal static IQueryable<T> GetQueryableWithLock<T>(this IEfDal dal, IQueryable<T> query) where T : class
    {
        var context = dal.Context;

        switch (dal.GetDatabaseType())
        {
            case DatabaseType.MySQL:
                // Runs the query's translated SQL again as raw SQL with a lock clause appended, so
                // T must be an entity set in the context and the query must return its columns.
                string pk = query.AddLockStatement();
                return context.Set<T>().FromSqlRaw(pk);
            case DatabaseType.SqlServer:
                return query.WithHint((SqlServerTableHintFlags)33554432);
            default:
                throw new PlatformNotSupportedException();
        }
    }

    private static string AddLockStatement<T>(this IQueryable<T> query) where T : class
    {
        return query.ToQueryString() + " FOR UPDATE";
    }
}
