/*
 * Data-access manager for pcatapp rows, keyed by NUMENR_XX (0 for a null entity) and listed by
 * ORDRES_XX, then CODCAA_CA.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Articles;

public class AppellationCategoryManager : AbstractManager<pcatapp, uint>, IAppellationCategoryManager
{
    public override uint GetKey(pcatapp? obj) => obj?.NUMENR_XX ?? 0;

    protected override string GetDefaultOrder()
    {
        return "it.ORDRES_XX, it.CODCAA_CA";
    }
}
