namespace Id.Common.Condition
{
    /// <summary>
    /// <p>class intended to give a name to a condition</p>
    ///<example><code>
    /// NamedCondition&lt;T&gt; condition = ...;
    /// return "true".Equals(condition.Name, StringComparison.OrdinalIgnoreCase);
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class NamedCondition<T> : AbstractEvaluable<T>
    {
        /// <summary>
        /// Used only as a label. It does not affect evaluation.
        /// </summary>
        public string Name { get; set; }

        public IEvaluable<T> Condition { get; set; }

        public NamedCondition() : this("") { }

        public NamedCondition(string nm) : this(nm, null) { }

        public NamedCondition(string nm, IEvaluable<T> cond)
        {
            Name = nm;
            Condition = cond;
        }

        public override bool Evaluate(T obj)
        {
            // A missing inner condition throws instead of defaulting to true or false.
            if (Condition == null)
            {
                throw new EvaluationException("No condition has been set");
            }
            return Condition.Evaluate(obj);
        }
    }
}
