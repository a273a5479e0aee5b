namespace Id.Common.Condition
{
    /// <summary>
    ///<p>condition class for a logical NOT condition (see !)</p>
    ///<p>this class accept only one nested condition</p>
    /// <since>1.0</since>
    /// </summary>
    public class NotCondition<T> : AbstractCompoundCondition<T>
    {
        public NotCondition() { }

        public override bool Evaluate(T obj)
        {
            // Exactly one nested condition is required. Zero or several throw.
            if (Count() != 1)
            {
                throw new EvaluationException("Only one condition must be in a NotCondition");
            }
            var it = GetEnumerator();
            it.MoveNext();
            return !it.Current.Evaluate(obj);
        }
    }

    /// <summary>
    /// acts as the "or" logical operator
    /// </summary>
    /// <since>1.0</since>
    public class OrCondition<T> : AbstractCompoundCondition<T>
    {
        public OrCondition() { }

        public override bool Evaluate(T obj)
        {
            if (Count() < 2)
            {
                throw new EvaluationException("The OrCondition needs at least 2 nested conditions");
            }

            bool result = false;
            foreach (var condition in this)
            {
                // Stops at the first true condition.
                if (condition.Evaluate(obj))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// <p>acts as the xor logical operator</p>
    ///<p>accept n nested conditions</p>
    /// <since>1.0</since>
    /// </summary>
    public class XorCondition<T> : AbstractCompoundCondition<T>
    {
        public XorCondition() { }

        public override bool Evaluate(T obj)
        {
            if (Count() < 2)
            {
                throw new EvaluationException("The XorCondition needs at least 2 nested conditions");
            }

            var result = false;
            foreach (var condition in this)
            {
                // Every condition is evaluated, with no short-circuit, because the parity depends
                // on all of them.
                result ^= condition.Evaluate(obj);
            }
            return result;
        }
    }
}
