/*
 * Chained update started by IQuery.PrepareUpdate: each Set call adds an assignment and returns the
 * builder, and Execute or ExecuteAsync ends the chain.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace BriroDor.Base
{
    public interface IUpdateBuilder<TEntity> where TEntity : class
    {
        IUpdateBuilder<TEntity> Set<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression, TProperty value);
        IUpdateBuilder<TEntity> Set<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression, Expression<Func<TEntity, TProperty>> valueExpression);

        void Execute(FlushMode flushMode = FlushMode.Default);
        /// <summary>
        /// Takes no CancellationToken, unlike the async members of IQuery and IManager.
        /// </summary>
        Task ExecuteAsync(FlushMode flushMode = FlushMode.Default);
    }
}
