/*
 * Criterion that a field is less than a value; it adds nothing except its own visitor dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class Less : AbstractComparisonCriterion
    {
        public Less() : this(null, null)
        {
        }

        public Less(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
