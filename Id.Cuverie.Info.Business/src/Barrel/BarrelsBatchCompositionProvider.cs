/*
 * Works out which barrel batches a wine tank holds just before a given instant by replaying the
 * tank's event history. It queries the tank's events dated before maxInstant, leaving out type
 * "E", in time order. It then walks them, adding the batch on an "A" event and removing it on an
 * "S" event. The answer is a set. Each event builds a new BarrelBatch, so Add and Remove rely on
 * BarrelBatch's own equality to match earlier entries.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Barrel;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Barrel;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Barrel;

public class BarrelsBatchCompositionProvider(IDalCuverie dal)
{
    public async Task<ICollection<BarrelBatch>> GetComposition(string tank, DateTime maxInstant)
    {
        ISet<BarrelBatch> result = new HashSet<BarrelBatch>();

        IBarrelEventManager manager = ManagerFactory.GetManager<IBarrelEventManager>();
            
        // Query the sequence of events of the wine tank before instant maxInstant
        FindOptions options = new FindOptions();
        
        // The cut-off is strict. An event on the same day counts only if its time is earlier, so
        // one stamped exactly at maxInstant is excluded.
        options.Where(Criteria.Equals(EvenfutFields.CODCUV_CU, tank))
            .And(Criteria.Different(EvenfutFields.TYPEVE_EF, "E"))
            .And(Criteria.Or(
                Criteria.Less(EvenfutFields.DATEVE_EF, MappingTools.ToDateString(maxInstant)), 
                Criteria.And(
                    Criteria.Equals(EvenfutFields.DATEVE_EF, MappingTools.ToDateString(maxInstant)),
                    Criteria.Less(EvenfutFields.HEUEVE_EF, MappingTools.ToTimeString(maxInstant))
                    )
                )
            );
            // The replay needs this order. If "A" and "S" for one batch came out of order, a
            // removed batch could survive.
            options.OrderBy(EvenfutFields.DATEVE_EF, EvenfutFields.HEUEVE_EF, EvenfutFields.TIMEVE_EF, EvenfutFields.NUMENR_XX);

            IEnumerable<evenfut> events = await manager.GetAllAsync(dal.Dal, options);

        foreach (evenfut ev in events)
        {
            BarrelBatch current = new BarrelBatch() { WineTank = ev.CODCUV_CU, BatchNumber = ev.NUMFUT_LF };
            
            // Event types other than "A" and "S" leave the set unchanged.
            if ("A".Equals(ev.TYPEVE_EF))
            {
                result.Add(current);
            }
            else if ("S".Equals(ev.TYPEVE_EF))
            {
                result.Remove(current);
            }
        }
        
        return result;
    }
}
