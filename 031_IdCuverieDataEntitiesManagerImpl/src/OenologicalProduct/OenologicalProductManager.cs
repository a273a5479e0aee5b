using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.OenologicalProduct;

public class OenologicalProductManager : AbstractManager<prolot, uint>, IOenologicalProductManager
{
    /// <summary>
    /// The key is NUMENR_XX, and a null record maps to key 0.
    /// </summary>
    public override uint GetKey(prolot obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
