/*
 * Negation wrapper that places the visit of one inner criterion between a start callback and an
 * end callback.
 */
namespace Id.Common.Query.Criteria
{
    public class Not : AbstractCriterion
    {
        /// <summary>
        /// The property is private, so the wrapped criterion can only be given through the
        /// constructor.
        /// </summary>
        private IQueryCriterion Negate { get; set; }

        public Not()
        {
            /* Default constructor */
        }

        public Not(IQueryCriterion negate)
        {
            Negate = negate;
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.StartVisitNot(this);
            Negate.Accept(visitor);
            visitor.EndVisitNot(this);
        }
    }
}
