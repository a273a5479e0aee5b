/*
 * Reads and updates expedition lines (pexplig), keyed by their record number. One query finds the
 * record numbers of lines whose expedition header (pexpent) carries a given identifier, by joining
 * the two tables on their shared key fields. Another loads the lines matching the given options,
 * blanks the fields that tie each line to its expedition, saves them, then asks the expedition
 * manager to delete orphans.
 */
using CalreRex.Data.Entities.Manager.Expeditions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Id.Common.Query;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Expeditions;

/// <summary>
///   Représente la classe d'accès à la couche données pour l'entité ExpeditionLigne.
/// </summary>
public class ExpeditionLineManager : AbstractManager<pexplig, uint>, IExpeditionLineManager
{
    /// <inheritdoc />
    public override uint GetKey(pexplig? obj)
    {
        // A null line gives key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <inheritdoc />
    public async Task<IList<uint>> GetLineNumenrForIdtCuverie(ILanteNiaDal dal, string identifiantCuverie)
    {
        // A line matches a header only when year, centre, type and number are all equal, and only
        // record numbers are returned.
        return await (from lig in ((IEfDal)dal).Context.Set<pexplig>()
            join ent in ((IEfDal)dal).Context.Set<pexpent>() on new { lig.ANNEEV_XX, lig.CODCEN_CN, lig.TYPENL_EX, lig.NUMENL_EX } equals
                new { ent.ANNEEV_XX, ent.CODCEN_CN, ent.TYPENL_EX, ent.NUMENL_EX }
            where ent.IDTCUV_EX.Equals(identifiantCuverie)
            select lig.NUMENR_XX).ToListAsync();
    }

    /// <inheritdoc />
    public async Task RemoveExpeditions(ILanteNiaDal dal, FindOptions options)
    {
        // The query is materialised so that each entity can be changed in memory before UpdateAll.
        var list = CreateObjectQuery(dal, options, true).ToList();
        foreach (var especes in list)
        {
            // Lines are kept rather than deleted, and blanking type and number breaks their join
            // to any pexpent header.
            especes.IDTDAA_EX = "";
            especes.NUMENL_EX = "";
            especes.TYPENL_EX = "";
            especes.DATPRE_EX = null;
            especes.HEUPRE_EX = null;
        }

        UpdateAll(dal, list);
        // Called only after UpdateAll, so the blanked lines are handed to the data layer first.
        await ManagerFactory.GetManager<IExpeditionManager>().DeleteOrphans(dal);
    }
}
