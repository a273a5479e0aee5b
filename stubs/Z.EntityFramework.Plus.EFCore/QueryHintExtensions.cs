// Stand-in for the part of Z.EntityFramework.Plus.EFCore that BriroDor.EntityFramework calls: the
// SQL Server table hint used for locking reads. Table hints exist only on SQL Server; this build
// runs on MySQL/MariaDB, where the lock comes from "FOR UPDATE" instead, so the query is returned
// as it is.
using System;
using System.Linq;

namespace Z.EntityFramework.Plus;

/// <summary>SQL Server table hints, combined as flags.</summary>
[Flags]
public enum SqlServerTableHintFlags
{
    None = 0
}

public static class QueryHintExtensions
{
    /// <summary>Returns the query unchanged: no table hint applies outside SQL Server.</summary>
    public static IQueryable<T> WithHint<T>(this IQueryable<T> query, SqlServerTableHintFlags hints)
    {
        return query;
    }
}
