/*
 * Manages citerne records keyed by NUMENR_XX, and also finds a cistern's CODCIT_CI from a
 * registration and an MCIMDP_CI value, ignoring spaces in the registration.
 */
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour les cuves: citerne.
/// </summary>
public class CisternManager : AbstractManager<citerne, uint>, ICisternManager
{
    /// <summary>
    /// Returns 0 when obj is null, otherwise its record number.
    /// </summary>
    public override uint GetKey(citerne? obj) => obj?.NUMENR_XX ?? 0;

    /// <summary>
    /// dal must be an IEfDal or the cast throws; returns CODCIT_CI of the first match, or null when
    /// no row matches.
    /// </summary>
    public async Task<string?> ConnectCistern(ILanteNiaDal dal, string immat, string mdp)
    {
        // Spaces are stripped on both sides, so "AB 123" matches a stored "AB123"; mdp must match
        // exactly.
        immat = immat.Replace(" ", "");
        return (await ((IEfDal)dal).Context.Set<citerne>()
            .Where(x => x.IMMATR_CI.Replace(" ", "").Equals(immat) && x.MCIMDP_CI == mdp).FirstOrDefaultAsync())?.CODCIT_CI;
    }
}
