/*
 * Builds FindOptions for listing cistern events from an optional filter, always sorted by
 * NUMORD_EV and then by CODEVE_EV.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternEventWorker
{
    public FindOptions CreateFindOptions(CisternEventFilterInfo filter)
    {
        FindOptions findOptions = new FindOptions();
        IList<IQueryCriterion> list = new List<IQueryCriterion>();
        // A null filter adds no criteria, so only the sort order is set.
        if (filter is not null)
        {
            if (filter.Actif.HasValue)
            {
                // The boolean Actif is compared as "O" or "N" in ACTIVE_XX.
                list.Add(Criteria.Equals("ACTIVE_XX", filter.Actif.Value ? "O" : "N"));
            }

            if (filter.Type is not null)
            {
                list.Add(Criteria.Equals("TYPEVE_EV", filter.Type));
            }

            // Categories limits DEPARR_EV to the given values and CategoriesExclues rules its
            // values out. Both can apply together.
            if (filter.Categories is not null)
            {
                list.Add(Criteria.In("DEPARR_EV", filter.Categories));
            }

            if (filter.CategoriesExclues is not null)
            {
                list.Add(Criteria.Not(Criteria.In("DEPARR_EV", filter.CategoriesExclues)));
            }
        }

        // A single criterion is added directly, and two or more are joined with And.
        if (list.Count == 1)
        {
            findOptions.AddCriterion(list[0]);
        }
        else if (list.Count > 1)
        {
            findOptions.AddCriterion(Criteria.And(list));
        }

        findOptions.AddToOrderBy(new SortInstruction("NUMORD_EV"), new SortInstruction("CODEVE_EV"));
        return findOptions;
    }
}
