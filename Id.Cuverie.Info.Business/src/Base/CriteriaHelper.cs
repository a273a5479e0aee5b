/*
 * Builds a criterion for a stored boolean column. True matches the encoded true value, and false
 * matches any value that differs from it.
 */
using Id.Common.Mapping;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Info.Business.Base;

public static class CriteriaHelper
{
    public static IQueryCriterion BoolCriterion(string field, bool value)
    {
        return value ? Criteria.Equals(field, MappingTools.BoolToString(value)) : Criteria.Different(field, MappingTools.BoolToString(true));
    }
}
