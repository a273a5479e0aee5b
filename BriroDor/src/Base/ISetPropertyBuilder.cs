/*
 * Collects property assignments for a set-based update, and each SetProperty returns the builder
 * so calls chain.
 */
using System;
using System.Linq.Expressions;

namespace BriroDor.Base
{
    public interface ISetPropertyBuilder<TSource>
    {
        /// <summary>
        /// Here the value is an expression over TSource; the next overload takes a constant.
        /// </summary>
        ISetPropertyBuilder<TSource> SetProperty<TProperty>(Expression<Func<TSource, TProperty>> propertyExpression, Expression<Func<TSource, TProperty>> valueExpression);
        ISetPropertyBuilder<TSource> SetProperty<TProperty>(Expression<Func<TSource, TProperty>> propertyExpression, TProperty value);
    }
}
