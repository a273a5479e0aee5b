/*
 * Base for criteria that group other criteria in an ordered list. Add returns the same instance so
 * that calls can be chained, and each subclass decides in Accept how its children are visited.
 */
using System.Collections.Generic;

namespace Id.Common.Query.Criteria
{
    public abstract class AbstractCompositeCriterion : IQueryCriterion
    {
        public abstract void Accept(IQueryCriterionVisitor visitor);

        protected IList<IQueryCriterion> Criteria { get; set; }

        protected AbstractCompositeCriterion()
        {
            Criteria = new List<IQueryCriterion>();
        }

        public AbstractCompositeCriterion Add(IQueryCriterion crit)
        {
            Criteria.Add(crit);

            return this;
        }
    }
}
