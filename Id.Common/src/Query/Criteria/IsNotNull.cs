/*
 * Criterion that a field holds a value; it carries only the field name and its visitor dispatch.
 */
namespace Id.Common.Query.Criteria
{
    public class IsNotNull : AbstractFieldCriterion
    {
        public IsNotNull() : base()
        {
        }

        public IsNotNull(string field) : base(field)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
