namespace Id.Common.Query.Criteria
{
    /// <summary>
    /// Walks a criteria tree: groups are visited between their Start and End calls.
    /// </summary>
    public interface IQueryCriterionVisitor
    {
        void StartVisitAnd(And crit);
        void EndVisitAnd(And crit);
        void StartVisitOr(Or crit);
        void EndVisitOr(Or crit);
        void StartVisitNot(Not not);
        void EndVisitNot(Not not);

        void Visit(Equals crit);
        void Visit(Different crit);
        void Visit(Greater crit);
        void Visit(GreaterOrEquals crit);
        void Visit(Less crit);
        void Visit(LessOrEquals crit);
        void Visit(Like crit);
        void Visit(InsensitiveCaseLike crit);
        void Visit(StartsWith crit);
        void Visit(EndsWith crit);
        void Visit(Contains crit);
        void Visit(Between crit);
        void Visit(In crit);
        void Visit(IsNull crit);
        void Visit(IsNotNull crit);

        /// <summary>
        /// Visitors that cannot take raw text refuse it.
        /// </summary>
        void Visit(RawCriterion crit) => throw new System.NotSupportedException("Raw criteria are not supported by " + GetType().Name);
    }
}
