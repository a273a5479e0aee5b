/*
 * Records property assignments as deferred actions and replays them, in the order they were added,
 * on an EF Core UpdateSettersBuilder. Both SetProperty overloads end up storing a value
 * expression.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore.Query;

namespace BriroDor.EntityFramework.Core.Base
{
    public class SetPropertyBuilder<TEntity> : ISetPropertyBuilder<TEntity>
    {
        private readonly List<Action<UpdateSettersBuilder<TEntity>>> setters =
            new List<Action<UpdateSettersBuilder<TEntity>>>();

        /// <summary>
        /// Each read returns a new delegate over the live list, so setters added later are still
        /// applied.
        /// </summary>
        public Action<UpdateSettersBuilder<TEntity>> SetPropertiesAction =>
            builder =>
                {
                    foreach (Action<UpdateSettersBuilder<TEntity>> setter in setters)
                    {
                        // If a property is set twice, both setters are applied.
                        setter(builder);
                    }
                };

        public ISetPropertyBuilder<TEntity> SetProperty<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression,
                                                                   TProperty value)
        {
            // The constant is captured in a lambda so that it follows the same path as a value
            // expression.
            return SetProperty(propertyExpression, _ => value);
        }

        public ISetPropertyBuilder<TEntity> SetProperty<TProperty>(Expression<Func<TEntity, TProperty>> propertyExpression,
                                                                   Expression<Func<TEntity, TProperty>> valueExpression)
        {
            setters.Add(builder => builder.SetProperty(propertyExpression, valueExpression));
            return this;
        }
    }
}
