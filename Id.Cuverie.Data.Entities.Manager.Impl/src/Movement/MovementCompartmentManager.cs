/*
 * Queries mvtcom rows through the Entity Framework context behind the dal, so the dal must be an
 * IEfDal or the cast throws. One query returns distinct movement numbers for a marc, centre and
 * type-year prefix. The other joins mvtent to filter by year and returns whole rows. Records are
 * keyed by NUMENR_XX, or 0 for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement;

public class MovementCompartmentManager : AbstractManager<mvtcom, uint>, IMovementCompartmentManager
{
    public override uint GetKey(mvtcom obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }

    public async Task<IList<string>> GetMovementsForMarc(ILanteNiaDal dal, string type, string annee, string centre, string numeroMarc)
    {
        var efDal = (IEfDal)dal;
        // Movement numbers are matched on a prefix of type followed by year: type "A" and annee
        // "24" give "A24", which matches "A24001" but not "B24001".
        var typeAnnee = $"{type}{annee}";
        
        return await efDal.Context.Set<mvtcom>()
            .Where(com => com.NUMMVT_MV.StartsWith(typeAnnee) && com.CODTIE_TI.Equals(centre) && com.NOMARC_MC.Equals(numeroMarc))
            .Select(com => com.NUMMVT_MV)
            .Distinct()
            .ToListAsync();
    }

    /// <summary>
    /// The year is not in mvtcom, so it comes from mvtent rows that share the movement number; rows
    /// with no matching mvtent row drop out of the inner join.
    /// </summary>
    public async Task<IList<mvtcom>> GetCompleteMovementsForMarc(ILanteNiaDal dal, string annee, string centre, string numeroMarc)
    {
        var efDal = (IEfDal)dal;
        
        return await efDal.Context.Set<mvtcom>()
            .Join(efDal.Context.Set<mvtent>(),
                com => com.NUMMVT_MV,
                ent => ent.NUMMVT_MV,
                (com, ent) => new { com, ent })
            .Where(x => x.com.CODTIE_TI.Equals(centre) && 
                       x.com.NOMARC_MC.Equals(numeroMarc) && 
                       x.ent.ANNEEV_MV.Equals(annee))
            .Select(x => x.com)
            .Distinct()
            .ToListAsync();
    }
}
