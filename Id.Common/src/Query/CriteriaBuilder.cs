/*
 * Fluent helper that edits the criteria list of one FindOptions in place and converts back to it
 * implicitly. And appends criteria. Or treats everything collected so far as one conjunction,
 * places it as the first branch of a new Or next to the given criteria, and makes that Or the only
 * criterion.
 */
using System.Collections.Generic;
using System.Linq;
using Id.Common.Query.Criteria;

namespace Id.Common.Query
{
    public class CriteriaBuilder
    {
        private readonly FindOptions findOptions;

        public CriteriaBuilder(FindOptions findOptions)
        {
            this.findOptions = findOptions;
        }

        /// <summary>
        /// A chain such as new FindOptions().Where(a).And(b) stands for the FindOptions it edits.
        /// </summary>
        public static implicit operator FindOptions(CriteriaBuilder builder) => builder.findOptions;

        public CriteriaBuilder And(params IQueryCriterion[] crit)
        {
            findOptions.AddCriterion(crit);
            return this;
        }

        /// <summary>
        /// Example: with criteria [a, b], Or(c) leaves [Or(And(a, b), c)]; with [a] alone it leaves
        /// [Or(a, c)].
        /// </summary>
        public CriteriaBuilder Or(params IQueryCriterion[] crit)
        {
            var values = findOptions.Criteria;

            var decomposedCondition = new Or();
            if (values.Count > 1)
            {
                var par = new And();
                foreach (var c in values)
                {
                    par.Add(c);
                }
                decomposedCondition.Add(par);
            }
            else
            {
                // First() throws when no criterion exists yet, so Or must follow at least one
                // Where or And.
                decomposedCondition.Add(values.First());
            }
            foreach (var c in crit)
            {
                decomposedCondition.Add(c);
            }
            findOptions.Criteria = new List<IQueryCriterion>();
            findOptions.AddCriterion(decomposedCondition);
            return this;
        }
    }
}
