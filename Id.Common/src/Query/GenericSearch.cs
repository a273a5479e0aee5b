/*
 * Pairs a search value with a SearchKind and turns them into the matching comparison criterion on
 * a given field. The class is marked for data contract serialization. Kind starts as Strict, so a
 * value with no kind set means an exact match.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Id.Common.Query.Criteria;

namespace Id.Common.Query
{
    [DataContract]
    public class GenericSearch<T>
    {
        [DataMember]
        public T? Value { get; set; }
        [DataMember]
        public SearchKind Kind { get; set; }

        public GenericSearch()
        {
            Kind = SearchKind.Strict;
        }

        public IQueryCriterion CreateCriterion(string field)
        {
            switch (Kind)
            {
                case SearchKind.Strict:
                    // The null-forgiving operator has no effect at run time, so a null Value is
                    // passed on unchanged.
                    return Criteria.Criteria.Equals(field, Value!);
                case SearchKind.BeginsWith:
                    return Criteria.Criteria.StartsWith(field, Value!);
                case SearchKind.Contains:
                    return Criteria.Criteria.Contains(field, Value!);
                case SearchKind.EndsWith:
                    return Criteria.Criteria.EndsWith(field, Value!);
                default:
                    // Any Kind outside these four cases throws instead of falling back to a
                    // default search.
                    throw new InvalidEnumArgumentException("this enum value is unknown");
            }
        }
    }
}
