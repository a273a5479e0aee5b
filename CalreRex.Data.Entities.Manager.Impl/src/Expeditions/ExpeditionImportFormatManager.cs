using BriroDor.Base;
using CalreRex.Data.Entities.Manager.Expeditions;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Expeditions;

/// <summary>
///   Représente la classe d'accès à la couche données pour l'entité ExpeditionImportFormat.
/// </summary>
public class ExpeditionImportFormatManager : AbstractManager<pfoimpe, uint>, IExpeditionImportFormatManager
{
    /// <inheritdoc />
    public async Task<pfoimpe?> GetFormatForPressCenter(ILanteNiaDal dal, string centre)
    {
        // Looks for a format bound to this press centre first; the empty-centre query below is
        // only run when none exists.
        var ret = await GetByCriteria(dal, nameof(pfoimpe.CODCEN_CN), centre).FirstOrDefaultAsync();
        // A record with an empty centre code serves as the shared fallback; null is returned when
        // neither query finds a row.
        return ret ?? await GetByCriteria(dal, nameof(pfoimpe.CODCEN_CN), "").FirstOrDefaultAsync();
    }

    /// <summary>
    /// Formats whose given column equals the value.
    /// </summary>
    private IQueryable<pfoimpe> GetByCriteria(ILanteNiaDal dal, string column, object value)
        => CreateObjectQuery(dal, new FindOptions().Where(Criteria.Equals(column, value)));

    public override uint GetKey(pfoimpe? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
