namespace Id.Common.Query.Criteria
{
    /// <summary>
    /// Matches when the field starts with Value.
    /// </summary>
    public class StartsWith : AbstractComparisonCriterion
    {
        public StartsWith() : this(null, null)
        {
        }

        public StartsWith(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
