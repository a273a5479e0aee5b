/*
 * Criterion that a field is less than or equal to a value; it adds nothing except its own visitor
 * dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class LessOrEquals : AbstractComparisonCriterion
    {
        public LessOrEquals() : this(null, null)
        {
        }

        public LessOrEquals(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
