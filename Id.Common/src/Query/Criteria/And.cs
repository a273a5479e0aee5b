/*
 * Visits a conjunction by placing the visits of its children, in the order they were added,
 * between a start callback and an end callback.
 */
namespace Id.Common.Query.Criteria
{
    public class And : AbstractCompositeCriterion
    {
        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.StartVisitAnd(this);
            foreach (var c in Criteria)
            {
                c.Accept(visitor);
            }
            visitor.EndVisitAnd(this);
        }
    }
}
