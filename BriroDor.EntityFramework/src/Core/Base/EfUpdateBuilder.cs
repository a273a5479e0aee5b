/*
 * Collects property assignments through chained Set calls and then passes them, with a flush mode,
 * to the wrapped query's Update or UpdateAsync. Each Set call adds to one SetPropertyBuilder, so
 * every assignment made before Execute is included.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore.Query;

namespace BriroDor.EntityFramework.Core.Base
{
    public class EfUpdateBuilder<TEntity> : IUpdateBuilder<TEntity> where TEntity : class
    {
        private IQuery<TEntity> query;
        private ISetPropertyBuilder<TEntity> updater;

        public EfUpdateBuilder(IQuery<TEntity> query)
        {
            this.query = query;
            // Every builder starts with an empty list of setters.
            updater = new SetPropertyBuilder<TEntity>();
        }

        public IUpdateBuilder<TEntity> Set<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression,
                                                      TProperty value)
        {
            // The returned builder is kept. SetPropertyBuilder returns itself, so assignments
            // accumulate in one list.
            updater = updater.SetProperty(propertyExpression, value);
            return this;
        }

        public IUpdateBuilder<TEntity> Set<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression,
                                                      Expression<Func<TEntity, TProperty>> valueExpression)
        {
            updater = updater.SetProperty(propertyExpression, valueExpression);
            return this;
        }

        public void Execute(FlushMode flushMode = FlushMode.Default)
        {
            // The setters are not cleared here, so calling Set and then Execute again resends the
            // earlier assignments too.
            query.Update(updater, flushMode);
        }

        public async Task ExecuteAsync(FlushMode flushMode = FlushMode.Default)
        {
            await query.UpdateAsync(updater, flushMode);
        }
    }
}
