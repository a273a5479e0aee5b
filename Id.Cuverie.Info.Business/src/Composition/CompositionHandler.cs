/*
 * Reads classic composition records for a filter, either as plain rows or aggregated by break
 * criteria, and maps them to ClassicCompositionInfo objects. Both public methods share
 * CreateCriteria, which fixes the composition type to "T" and copies the product, the minimum
 * percentage and the tanks from the filter.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Composition;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Composition;
using System;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Composition;

public class CompositionHandler
{
    private ILanteNiaDal dal;

    public CompositionHandler(ILanteNiaDal dal)
    {
        this.dal = dal;
    }

    public async Task<IList<ClassicCompositionInfo>> GetAllClassicComposition(ClassicCompositionFilter filter)
    {
        IClassicCompositionManager manager = ManagerFactory.GetManager<IClassicCompositionManager>();
        CompositionCriteria criteria = CreateCriteria(filter);
        IList<compoc> res = await manager.GetAll(dal, criteria);
        return MapperFacade.MapList<compoc, ClassicCompositionInfo>(res);
    }

    public async Task<IList<ClassicCompositionInfo>> AggregateClassicComposition(ClassicCompositionFilter filter, string[] criteria)
    {
        IClassicCompositionManager manager = ManagerFactory.GetManager<IClassicCompositionManager>();
        CompositionCriteria compoCriteria = CreateCriteria(filter);

        // Each string in criteria is converted to a BreakCriteria value by EnumHelper before the
        // manager aggregates the rows.
        IList<compoc> res = await manager.Aggregate(dal, compoCriteria, EnumHelper.ToListEnum<BreakCriteria>(criteria));
        return MapperFacade.MapList<compoc, ClassicCompositionInfo>(res);
    }

    private CompositionCriteria CreateCriteria(ClassicCompositionFilter filter)
    {
        CompositionCriteria criteria = new CompositionCriteria()
        {
            CompoType = "T",
            Product = filter.Product,
            Tanks = new List<string>(),
            MininumPourcent = filter.MinimumPourcent,
        };
        if (!String.IsNullOrEmpty(filter.Tank))
        {
            criteria.Tanks.Add(filter.Tank);
        }
        // The single Tank comes first, then the list; e.g. Tank "C1" with Tanks ["C2","C3"] gives
        // ["C1","C2","C3"], and duplicates are kept. The cast holds because Tanks was created as a
        // List<string> above.
        if (filter.Tanks != null && filter.Tanks.Count > 0)
        {
            ((List<string>)criteria.Tanks).AddRange(filter.Tanks);
        }
        // An empty list is replaced by null, so the manager receives no tank criterion rather than
        // an empty one.
        if (criteria.Tanks.Count == 0)
        {
            criteria.Tanks = null;
        }
        return criteria;
    }
}
