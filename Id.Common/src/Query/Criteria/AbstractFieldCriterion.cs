/*
 * Base for criteria that are bound to one field name, which stays null when the parameterless
 * constructor is used.
 */
namespace Id.Common.Query.Criteria
{
    public abstract class AbstractFieldCriterion : IQueryCriterion
    {
        public abstract void Accept(IQueryCriterionVisitor visitor);

        public string? Field { get; set; }

        protected AbstractFieldCriterion() : this(null)
        {
        }

        protected AbstractFieldCriterion(string? field)
        {
            Field = field;
        }
    }
}
