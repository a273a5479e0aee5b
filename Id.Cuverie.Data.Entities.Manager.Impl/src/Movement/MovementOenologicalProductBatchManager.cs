/*
 * Manages mvtlot records keyed by NUMENR_XX, with 0 for a null object, and sums QTREEL_ME and
 * QTPREV_ME over the records picked by the find options in a single query, returned as a pair.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    public class MovementOenologicalProductBatchManager : AbstractManager<mvtlot, uint>, 
                                                        IMovementOenologicalProductBatchManager
    {
        public override uint GetKey(mvtlot obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<(decimal qtReel, decimal qtPrevu)> GetQuantities(ILanteNiaDal dal, Id.Common.Query.FindOptions options)
        {
            // Two records with QTREEL_ME 10 and 5 and QTPREV_ME 12 and 6 fall into the one group
            // and give (15, 18).
            var result = await CreateQueryable(dal, options, true)
                .GroupBy(g => 1)                          // regrouper tous les éléments sous une clé constante
                .Select(g => new
                {
                    TotalReel = g.Sum(m => m.QTREEL_ME),
                    TotalPrevu = g.Sum(m => m.QTPREV_ME)
                })
                .FirstOrDefaultAsync();

            // With no matching record no group exists, so FirstOrDefaultAsync yields null and both
            // totals are reported as 0.
            if(result == null)
               return (0, 0);

            return ((decimal)result.TotalReel, (decimal)result.TotalPrevu);
        }
    }
}
