/*
 * Pattern-match criterion on a field; it adds nothing to its base except its own visitor dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class Like : AbstractComparisonCriterion
    {
        public Like() : this(null, null)
        {
        }

        public Like(string? field, object? val) : base(field, val)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
