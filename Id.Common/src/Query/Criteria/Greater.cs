/*
 * Criterion that a field is greater than a value; it adds nothing except its own visitor dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class Greater : AbstractComparisonCriterion
    {
        public Greater() : this(null, null)
        {
        }

        public Greater(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
