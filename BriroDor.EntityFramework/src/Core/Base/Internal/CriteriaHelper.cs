/*
 * Wraps an IQueryable and narrows it in place. ApplyOrder turns sort instructions into a Dynamic
 * LINQ ordering string. ApplyCriteria has EfCriteriaBuilder turn criteria into a Dynamic LINQ
 * predicate with parameters. Each call replaces the stored query, and callers read the final
 * result from Query.
 */
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using System.Collections.Generic;

namespace BriroDor.EntityFramework.Core.Base.Internal;

internal class CriteriaHelper<T>
{
    private IQueryable<T> query;
    public IQueryable<T> Query => query;

    public CriteriaHelper(IQueryable<T> query)
    {
        this.query = query;
    }

    public void ApplyOrder(ICollection<SortInstruction> orderBy)
    {
        // Order By 
        if (orderBy is { Count: > 0 })
        {
            StringBuilder order = new StringBuilder();

            // Apply sort
            string orderDelimiter = "";
            // For example, Name ascending followed by Date descending gives "Name,Date DESC".
            foreach (SortInstruction sort in orderBy)
            {
                order.Append(orderDelimiter);
                order.Append(sort.Field);
                if (sort.IsDesc)
                {
                    order.Append(" DESC");
                }
                orderDelimiter = ",";
            }

            query = query.OrderBy(order.ToString());
        }
    }

    public void ApplyCriteria(IList<IQueryCriterion> crit)
    {
        // A null or empty list adds no filter.
        if (crit is { Count: > 0 })
        {
            IQueryCriterion criteria;
            // Several criteria are joined with And, and a single criterion is used as it is.
            if (crit.Count > 1)
            {
                criteria = Criteria.And(crit.ToArray());
            }
            else
            {
                criteria = crit[0];
            }

            EfCriteriaBuilder visitor = new EfCriteriaBuilder();

            criteria.Accept(visitor);

            // The visitor's parameter values are passed in order to match the condition string.
            query = query.Where(visitor.ConditionsResult, visitor.ParametersResult.ToArray());
        }
    }
}
