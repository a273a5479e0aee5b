/*
 * Criterion that a field ends with a value; it adds nothing to its base except its own visitor
 * dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class EndsWith : AbstractComparisonCriterion
    {
        public EndsWith() : this(null, null)
        {
        }

        public EndsWith(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
