/*
 * Criterion that a field differs from a value; apart from its base it only sends itself to the
 * visitor.
 */
namespace Id.Common.Query.Criteria
{
    public class Different : AbstractComparisonCriterion
    {
        public Different() : this(null, null)
        {
        }

        public Different(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
