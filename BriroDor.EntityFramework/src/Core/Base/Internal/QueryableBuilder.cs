/*
 * Builds a manager's entity query: it takes the DbSet from the data layer's context, applies find
 * options through EfCriteriaTools, and can cut the result to one page while filling in the paging
 * totals.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace BriroDor.EntityFramework.Core.Base.Internal;

internal class QueryableBuilder<TEntity, KeyType> where TEntity : class
{
    public static IQueryable<TEntity> CreateQueryable(ILanteNiaDal dal, AbstractManager<TEntity, KeyType> manager, FindOptions options, bool enablePagination = true)
    {
        // The data layer must be an IEfDal; any other implementation makes this cast throw.
        var dbSet = ((IEfDal)dal).Context.Set<TEntity>();
        var parameter = Expression.Parameter(typeof(TEntity), "obj");
        // The identity projection obj => obj gives a plain IQueryable variable that
        // ApplyFindOptions can replace by ref.
        var queryRows = dbSet.Select(Expression.Lambda<Func<TEntity, TEntity>>(parameter, parameter));
        EfCriteriaTools.ApplyFindOptions(ref queryRows, manager, options);

        if (options?.Paging != null && enablePagination)
        {
            return ApplyPagination(queryRows, options?.Paging);
        }
        else
        {
            return queryRows.AsQueryable();
        }
    }

    private static IQueryable<TEntity> ApplyPagination(IQueryable<TEntity> query, PagingOptions paging)
    {
        if (paging != null)
        {
            // Count runs the filtered query to fill the totals; example: 45 rows with PageSize 10
            // give 5 pages, and CurrentPage 3 skips 20 rows and takes 10.
            paging.TotalCount = query.Count();
            paging.TotalPages = (int)Math.Ceiling((double)paging.TotalCount / paging.PageSize);

            var queryable = query.AsQueryable();
            var queryable2 = queryable.AsQueryable();
            var queryable3 = queryable2.Skip((int)((paging.CurrentPage - 1) * paging.PageSize));
            return queryable3.Take((int)paging.PageSize);
        }
        return query.AsQueryable();
    }
}
