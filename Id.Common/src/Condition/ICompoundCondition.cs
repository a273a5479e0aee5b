namespace Id.Common.Condition
{
    /// <summary>
    /// A condition combining nested conditions (And, Or, Xor, Not).
    /// </summary>
    public interface ICompoundCondition<T> : IEvaluable<T>
    {
        ICompoundCondition<T> Add(IEvaluable<T> cond);

        ICompoundCondition<T> Remove(IEvaluable<T> cond);

        int Count();
    }
}
