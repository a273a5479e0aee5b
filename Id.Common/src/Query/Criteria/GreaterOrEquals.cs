/*
 * Criterion that a field is greater than or equal to a value; it adds nothing except its own
 * visitor dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class GreaterOrEquals : AbstractComparisonCriterion
    {
        public GreaterOrEquals() : this(null, null)
        {
        }

        public GreaterOrEquals(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
