/*
 * Applies a manager's mandatory criterion, the caller's criteria and ordering, and a fallback
 * default order to an IQueryable, replacing the caller's query through the ref parameter.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.EntityFramework.Base;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace BriroDor.EntityFramework.Core.Base.Internal;

static class EfCriteriaTools
{
    internal static void ApplyFindOptions<T, KeyType>(ref IQueryable<T> query, AbstractManager<T, KeyType> manager, FindOptions options, bool withOrder = true)
        where T : class
    {
        var mandatCrit = manager.GetMandatoryCriterion();
        // A mandatory criterion applies even without caller options, so an empty FindOptions is
        // made to carry it.
        if (mandatCrit != null && options == null)
        {
            options = new FindOptions();
        }
        if (options != null)
        {
            CriteriaHelper<T> queryableCriteriaHelper = new CriteriaHelper<T>(query);

            if (mandatCrit != null)
            {
                // The caller's options object is changed: the mandatory criterion is added to its
                // Criteria list.
                if (options.Criteria == null || options.Criteria.Count == 0)
                {
                    options.AddCriterion(mandatCrit);
                }
                else
                {
                    options.AddCriterion(Criteria.And(mandatCrit));
                }
            }
            queryableCriteriaHelper.ApplyCriteria(options.Criteria);
            queryableCriteriaHelper.ApplyOrder(options.OrderByFields);
            query = queryableCriteriaHelper.Query;
        }

        // The default order is used only when ordering is wanted and there are no order fields,
        // e.g. null options or an empty list.
        if (withOrder && (options?.OrderByFields == null || options.OrderByFields?.Count == 0))
        {
            var defaultOrd = manager.GetDefaultOrder();
            if (!string.IsNullOrEmpty(defaultOrd))
            {
                query = query.OrderBy(defaultOrd);
            }
        }
    }
}
