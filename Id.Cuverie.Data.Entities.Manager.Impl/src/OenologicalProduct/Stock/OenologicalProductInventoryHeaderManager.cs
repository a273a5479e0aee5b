/*
 * Manages invstkpe inventory header records through the shared base manager, keying each one by
 * NUMENR_XX and using 0 for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.OenologicalProduct.Stock;

public class OenologicalProductInventoryHeaderManager : AbstractManager<invstkpe, uint>, IOenologicalProductInventoryHeaderManager
{
    public override uint GetKey(invstkpe obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
