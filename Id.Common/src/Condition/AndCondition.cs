namespace Id.Common.Condition
{
    /// <summary>
    /// <p>condition class for an and condition</p>
    ///<p>this class accept n nested conditions</p>
    /// <since>1.0</since>
    /// </summary>
    public class AndCondition<T> : AbstractCompoundCondition<T>
    {
        public AndCondition() { }

        public override bool Evaluate(T obj)
        {
            // An And with fewer than two entries is treated as a setup error, not as an empty
            // conjunction that would be true.
            if (Count() < 2)
            {
                throw new EvaluationException("The AndCondition needs at least 2 nested conditions");
            }

            bool result = true;
            foreach (var condition in this)
            {
                // Stops at the first false, so later conditions, and anything they might throw,
                // are not evaluated.
                if (!condition.Evaluate(obj))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
    }
}
