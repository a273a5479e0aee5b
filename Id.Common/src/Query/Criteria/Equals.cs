/*
 * Criterion that a field equals a value; it adds nothing to its base except its own visitor
 * dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class Equals : AbstractComparisonCriterion
    {
        public Equals() : base()
        {
        }

        public Equals(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
