/*
 * Membership criterion that holds a field and a list of accepted values, to which AddValues
 * appends more after construction.
 */
using System.Collections.Generic;

namespace Id.Common.Query.Criteria
{
    public class In : AbstractFieldCriterion
    {
        public IList<object> Values { get; set; }

        public In() : this(null)
        {
        }

        /// <summary>
        /// The list is created before AddValues runs, so new In(field) with no values starts with
        /// an empty list.
        /// </summary>
        public In(string? field, params object[] values) : base(field)
        {
            Values = new List<object>();
            AddValues(values);
        }

        public void AddValues(params object[] values)
        {
            foreach (var val in values)
            {
                Values.Add(val);
            }
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
