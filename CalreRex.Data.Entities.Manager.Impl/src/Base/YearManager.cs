/*
 * Manages pannees year rows, listed newest first, and finds the current year as the highest
 * ANNEEV_XX among rows flagged ECOURS_AE.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

public class YearManager : AbstractManager<pannees, uint>, IYearManager
{
    public override uint GetKey(pannees? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// The maximum is taken on the string value by the database, so years compare as text, and
    /// several flagged rows still give one year.
    /// </summary>
    public async Task<string?> GetCurrent(ILanteNiaDal? dal)
    {
        return
            await ((IEfDal) dal!).Context.Set<pannees>().Where(x => x.ECOURS_AE).MaxAsync(x => x.ANNEEV_XX);
    }

    protected override string GetDefaultOrder()
    {
        return "it.ANNEEV_XX desc";
    }
}
