/*
 * Reads and keys third-party detail records (gtiersd) through the AbstractManager base.
 * GetDonneesTiers pairs each data parameter (gdonpar) with the given third's value for it. When
 * the third has no value for a parameter, the value is left null. Each pair is wrapped in a
 * DonneeTiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Solrinex.Model;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl;

public class ThirdDataManager : AbstractManager<gtiersd, uint>, IThirdDataManager
{

    public async Task<IList<DonneeTiers>> GetDonneesTiers(ILanteNiaDal dal, string third)
    {
        // The cast throws InvalidCastException when the DAL is not an EF-backed IEfDal.
        var context = ((IEfDal)dal).Context;

        var donneePars = context.Set<gdonpar>()
            .OrderBy(x => x.CODDON_DP)
            .ThenBy(x => x.ORDRES_XX)
            .ThenBy(x => x.CODDON_DP);
        var tierDetails = context.Set<gtiersd>();

        // Left outer join on a composite anonymous key. Both anonymous types must use the same
        // property names, hence the Tiers alias on each side. A parameter appears once with a null
        // value when unmatched, and once per detail row when the third has several.
        var query = from donnee in donneePars
                    join detail in tierDetails
                        on new { donnee.CODDON_DP, Tiers = third }
                        equals new { detail.CODDON_DP, Tiers = detail.CODTIE_TI }
                        into donneeParam
                    from valeur in donneeParam.DefaultIfEmpty()
                    select new { donnee, valeur };

        var result = new List<DonneeTiers>();
        var results = await query.ToListAsync();
        foreach(var val in results)
        {
            result.Add(new DonneeTiers()
            {
                Donnee = val.donnee,
                Valeur = val.valeur
            });
        }
        return result;
    }

    /// <summary>
    /// A null record yields key 0.
    /// </summary>
    public override uint GetKey(gtiersd obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
