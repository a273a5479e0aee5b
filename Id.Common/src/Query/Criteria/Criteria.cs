/*
 * Static factories that build each kind of criterion from a field and its values, so callers can
 * write Criteria.Equals("age", 3) or nest trees through Criteria.And(...) and Criteria.Or(...).
 * The single-field factories only pass their arguments to constructors. The And and Or overloads
 * create an empty composite and add each given condition in order, and Not wraps one condition.
 */
using System.Collections.Generic;

namespace Id.Common.Query.Criteria
{
    public static class Criteria
    {
        public static Equals Equals(string field, object val)
        {
            return new Equals(field, val);
        }

        public static Different Different(string field, object val)
        {
            return new Different(field, val);
        }

        public static Greater Greater(string field, object val)
        {
            return new Greater(field, val);
        }

        public static Less Less(string field, object val)
        {
            return new Less(field, val);
        }

        public static GreaterOrEquals GreaterOrEquals(string field, object val)
        {
            return new GreaterOrEquals(field, val);
        }

        public static LessOrEquals LessOrEquals(string field, object val)
        {
            return new LessOrEquals(field, val);
        }

        public static Between Between(string field, object val1, object val2)
        {
            return new Between(field, val1, val2);
        }

        /// <summary>
        /// The params array goes to the In constructor, which copies each element into the
        /// criterion's own list.
        /// </summary>
        public static In In(string field, params object[] vals)
        {
            return new In(field, vals);
        }

        /// <summary>
        /// The values are copied into a new list at once, so later changes to the source sequence
        /// do not reach the criterion.
        /// </summary>
        public static In In(string field, IEnumerable<object> vals)
        {
            return new In(field)
            {
                Values = new List<object>(vals)
            };
        }

        public static IsNull IsNull(string field)
        {
            return new IsNull(field);
        }

        public static IsNotNull IsNotNull(string field)
        {
            return new IsNotNull(field);
        }

        public static Like Like(string field, object val)
        {
            return new Like(field, val);
        }

        public static StartsWith StartsWith(string field, object val)
        {
            return new StartsWith(field, val);
        }

        public static EndsWith EndsWith(string field, object val)
        {
            return new EndsWith(field, val);
        }

        public static Contains Contains(string field, object val)
        {
            return new Contains(field, val);
        }

        /// <summary>
        /// With no arguments this returns an And with no children.
        /// </summary>
        public static And And(params IQueryCriterion[] conds)
        {
            var and = new And();
            foreach (var cond in conds)
            {
                and.Add(cond);
            }
            return and;
        }

        public static And And(IEnumerable<IQueryCriterion> conds)
        {
            var and = new And();
            foreach (var cond in conds)
            {
                and.Add(cond);
            }
            return and;
        }

        /// <summary>
        /// Builds the result in the same way as And, but as an Or node.
        /// </summary>
        public static Or Or(params IQueryCriterion[] conds)
        {
            var or = new Or();
            foreach (var cond in conds)
            {
                or.Add(cond);
            }

            return or;
        }

        public static Or Or(IEnumerable<IQueryCriterion> conds)
        {
            var or = new Or();
            foreach (var cond in conds)
            {
                or.Add(cond);
            }

            return or;
        }

        /// <summary>
        /// The condition is stored by reference, so later changes to that object also show through
        /// the Not.
        /// </summary>
        public static Not Not(IQueryCriterion cond)
        {
            return new Not(cond);
        }
    }
}
