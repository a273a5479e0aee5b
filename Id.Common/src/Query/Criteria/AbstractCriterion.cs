/*
 * Base for criteria that carry no field name and leave Accept to subclasses.
 */
namespace Id.Common.Query.Criteria
{
    public abstract class AbstractCriterion : IQueryCriterion
    {
        public abstract void Accept(IQueryCriterionVisitor visitor);
    }
}
