/*
 * Queries palette action records (pmcuact) through Entity Framework. The query methods cast the
 * ILanteNiaDal to IEfDal, so a dal of another kind throws a cast exception. The time-based lookups
 * sort by HORODA_MA descending. They give a palette's latest action or its full history, or which
 * palette most recently had an action of a given type. The other queries return the distinct
 * vehicle codes that were used.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Id.Common.Query;
using BriroDor.Base;
using CalreRex.Data.Entities.Manager.Entities;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;
public class PaletteActionManager : AbstractManager<pmcuact, uint>, IPaletteActionManager
{
    public override uint GetKey(pmcuact? obj)
    {
        // A null entity yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    protected override string GetDefaultOrder()
    {
        // Default sort puts the newest HORODA_MA first, like the explicit orderings below.
        return "it.HORODA_MA DESC";
    }

    public async Task<pmcuact?> GetLastAction(ILanteNiaDal dal, string paletteId, string[]? exclude = null)
    {
        // The exclusion filter is added only when exclude is given.
        var query = ((IEfDal)dal).Context.Set<pmcuact>().Where(x => x.IDTPAL_MP == paletteId);
        if (exclude is not null)
        {
            query = query.Where(x => !exclude.Contains(x.TYPACT_MA));
        }

        // The newest remaining action wins; the result is null when the palette has no actions or
        // all of them are excluded.
        return await query.OrderByDescending(x => x.HORODA_MA).FirstOrDefaultAsync();
    }

    public async Task<IList<string>> GetUsedVehicles(ILanteNiaDal dal, FindOptions options)
    {
        var efDal = (IEfDal)dal;

        // Starts from the base query shaped by options, drops empty vehicle codes and returns each
        // code once.
        return await base.CreateQueryable(dal, options)
            .Where(x => !string.Empty.Equals(x.CODVEH_VH))
            .Select(x => x.CODVEH_VH)
            .Distinct()
            .ToListAsync();
    }

    public async Task<IList<string>> GetUsedVehicles(ILanteNiaDal dal, string year, string center, TimeSpan elapsed)
    {
        var efDal = (IEfDal)dal;

        pcentre agency = ManagerFactory.GetManager<ICenterManager>().GetByCode(dal, new CenterPk { Code = center });

        // The window starts in local time: with elapsed set to 2 hours at 10:00, actions stamped
        // 08:00 or later are kept.
        var minDateTime = DateTime.Now.Subtract(elapsed);

        var query = efDal.Context.Set<pmcuact>()
            .Join(
                efDal.Context.Set<pmcupal>(),
                act => act.IDTPAL_MP,
                pal => pal.IDTPAL_MP,
                (act, pal) => new { act, pal }
            )
            .Where(x => x.pal.ANNEEV_XX.Equals(year) &&
                x.act.HORODA_MA.CompareTo(minDateTime) >= 0 &&
                !string.Empty.Equals(x.act.CODVEH_VH)
            )
            .Select(x => x.act);

        // When the center's CENDEP_CN flag is set, only a CENDEP_MA match counts; otherwise a
        // CENARR_MA match also qualifies.
        if (center == null || agency.CENDEP_CN)
        {
            query = query.Where(x => x.CENDEP_MA.Equals(center));
        }
        else
        {
            query = query.Where(x => x.CENDEP_MA.Equals(center) || x.CENARR_MA.Equals(center));
        }

        return await query
            .Select(x => x.CODVEH_VH)
            .Distinct()
            .ToListAsync();
    }

    public async Task<string?> GetLatestWithActionType(
        ILanteNiaDal dal,
        IList<string> paletteIds,
        string status)
    {
        var efDal = (IEfDal)dal;

        // Among the given palettes, yields the id whose action of type status is most recent, or
        // null if none match.
        return await efDal.Context.Set<pmcuact>()
            .Where(act => paletteIds.Contains(act.IDTPAL_MP)
                       && act.TYPACT_MA.Equals(status))
            .OrderByDescending(act => act.HORODA_MA)
            .Select(act => act.IDTPAL_MP)
            .FirstOrDefaultAsync();
    }
    public async Task<IEnumerable<pmcuact>> GetPaletteActions(ILanteNiaDal dal, string paletteId)
    {
        var efDal = (IEfDal)dal;

        // Loads every action of the palette into a list, newest first.
        return await efDal.Context.Set<pmcuact>()
            .Where(a => a.IDTPAL_MP.Equals(paletteId))
            .OrderByDescending(a => a.HORODA_MA)
            .ToListAsync();
    }

}
