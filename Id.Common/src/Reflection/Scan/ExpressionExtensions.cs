/*
 * Combines two single-parameter lambdas into one lambda whose body is the short-circuit AND of
 * both bodies. Each lambda has its own ParameterExpression, so ParameterRebinder first rewrites
 * the second body to use the first lambda's parameter, and only then are the bodies joined.
 * Without that step, the result would reference a parameter that the new lambda does not declare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;

namespace Id.Common.Reflection.Scan
{
    internal static class ExpressionExtensions {
        public static Expression<Func<T1, T2>> And<T1, T2>(
            this Expression<Func<T1, T2>> expr1,
            Expression<Func<T1, T2>> expr2
        )
        {
            var param1 = expr1.Parameters[0];
            var param2 = expr2.Parameters;
            var body = ParameterRebinder.ReplaceParameters(param2, [param1], expr2.Body);
            // AndAlso evaluates the second condition only when the first one is true.
            return Expression.Lambda<Func<T1, T2>>(Expression.AndAlso(expr1.Body, body), param1);
        }
    }

    internal class ParameterRebinder : ExpressionVisitor
    {
        private readonly ICollection<ParameterExpression> fromParameters;
        private readonly ICollection<ParameterExpression> toParameters;

        public ParameterRebinder(
            ICollection<ParameterExpression> fromParameters,
            ICollection<ParameterExpression> toParameters)
        {
            if (fromParameters.Count != toParameters.Count)
            {
                throw new ArgumentException("Parameter collections must have the same length.");
            }

            this.fromParameters = fromParameters;
            this.toParameters = toParameters;
        }

        public static Expression ReplaceParameters(
            ICollection<ParameterExpression> fromParameters,
            ICollection<ParameterExpression> toParameters,
            Expression exp)
        {
            return new ParameterRebinder(fromParameters, toParameters).Visit(exp);
        }

        protected override Expression VisitParameter(ParameterExpression p)
        {
            for (int i = 0; i < fromParameters.Count; i++)
            {
                // Matching is by reference and by position, so the i-th parameter in
                // fromParameters becomes the i-th in toParameters; parameters that are not listed
                // are left unchanged.
                if (p == fromParameters.ElementAt(i))
                {
                    return toParameters.ElementAt(i);
                }
            }

            return base.VisitParameter(p);
        }
    }
}
