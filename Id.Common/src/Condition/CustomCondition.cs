using System;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>class for writing a condition using an evaluation delegate</p>
    /// </summary>
    /// <example><code>
    /// // condition that checks the evaluated object is not null
    /// CustomCondition evaluator = new CustomCondition(obj => {return obj != null;});
    /// </code></example>
    /// <since>1.0</since>
    public class CustomCondition<T> : AbstractEvaluable<T>
    {
        /// <summary>
        /// The same shape as Func&lt;T,bool&gt;, but as a named delegate type.
        /// </summary>
        public delegate bool EvaluationDelegate(T obj);

        private EvaluationDelegate evaluator;

        public CustomCondition(EvaluationDelegate del)
        {
            // The delegate is checked here, so Evaluate never calls a null delegate.
            if (del == null)
            {
                throw new ArgumentNullException("del", "Evaluation delegate cannot be null");
            }
            evaluator = del;
        }

        public override bool Evaluate(T obj)
        {
            try
            {
                return evaluator(obj);
            }
            catch (EvaluationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new EvaluationException("Evaluation cannot be achieved", ex);
            }
        }
    }
}
