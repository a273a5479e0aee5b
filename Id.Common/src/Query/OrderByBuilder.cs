/*
 * Fluent sort builder bound to one FindOptions; each call appends to its OrderByFields in call
 * order. The constructor is internal, so only code in this assembly, such as FindOptions, creates
 * it.
 */
using Id.Common.Query.Sort;

namespace Id.Common.Query
{
    public class OrderByBuilder
    {
        private readonly FindOptions findOptions;

        internal OrderByBuilder(FindOptions findOptions)
        {
            this.findOptions = findOptions;
        }

        public OrderByBuilder ThenBy(params string[] fields)
        {
            findOptions.AddToOrderBy(fields);
            return this;
        }

        /// <summary>
        /// Each field gets its own descending instruction; OrderBy("a").ThenByDesc("b") gives a
        /// ascending, then b descending.
        /// </summary>
        public OrderByBuilder ThenByDesc(params string[] fields)
        {
            foreach (string field in fields)
            {
                findOptions.AddToOrderBy(new SortInstruction(field, true));
            }
            return this;
        }
    }
}
