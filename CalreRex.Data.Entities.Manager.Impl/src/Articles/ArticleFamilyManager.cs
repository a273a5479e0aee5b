/*
 * Data-access manager for pfamart rows, keyed by NUMENR_XX and listed by ORDRES_XX, then
 * CODFAR_FA, by default.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Articles;

public class ArticleFamilyManager : AbstractManager<pfamart, uint>, IArticleFamilyManager
{
    public override uint GetKey(pfamart? obj) => obj?.NUMENR_XX ?? 0;

    protected override string GetDefaultOrder()
    {
        return "it.ORDRES_XX, it.CODFAR_FA";
    }
}
