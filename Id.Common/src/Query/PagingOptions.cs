/*
 * Page position and totals for a paged query, kept as plain long values with no checks that tie
 * them together. Both Clone methods produce a field-by-field copy, and the public one just casts
 * the result of the interface method.
 */
using System;

namespace Id.Common.Query
{
    public class PagingOptions : ICloneable
    {
        public long TotalCount { get; set; }
        public long PageSize { get; set; }
        public long CurrentPage { get; set; }
        public long TotalPages { get; set; }

        object ICloneable.Clone()
        {
            return new PagingOptions
            {
                TotalCount = TotalCount,
                PageSize = PageSize,
                CurrentPage = CurrentPage,
                TotalPages = TotalPages
            };
        }

        public PagingOptions Clone()
        {
            return (PagingOptions)((ICloneable)this).Clone();
        }
    }
}
