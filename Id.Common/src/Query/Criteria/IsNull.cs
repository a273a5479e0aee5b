/*
 * Criterion that a field is null; it carries only the field name and its visitor dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class IsNull : AbstractFieldCriterion
    {
        public IsNull()
        {
        }

        public IsNull(string field) : base(field)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
