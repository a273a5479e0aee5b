/*
 * Adapts a Func<T,bool> into a condition and turns exceptions from the function into
 * EvaluationException.
 */
using System;

namespace Id.Common.Condition
{
    /// <summary>
    /// class for easy implementation of an evaluation from a lambda expression
    /// </summary>
    /// <since>1.14.0</since>
    public class ExprCondition<T> : AbstractEvaluable<T>
    {
        private Func<T, bool> expression;

        public ExprCondition(Func<T, bool> expression)
        {
            this.expression = expression;
        }

        public override bool Evaluate(T obj)
        {
            try
            {
                return expression(obj);
            }
            catch (EvaluationException)
            {
                // An EvaluationException from the function passes through unchanged, so it is not
                // wrapped twice.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including a null expression, becomes EvaluationException with
                // the cause kept as InnerException.
                throw new EvaluationException("Evaluation cannot be achieved", ex);
            }
        }
    }
}
