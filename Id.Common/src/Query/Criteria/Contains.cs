/*
 * Criterion that a field contains a value; it adds nothing to its base except its own visitor
 * dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class Contains : AbstractComparisonCriterion
    {
        public Contains() : this(null, null)
        {
        }

        public Contains(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
