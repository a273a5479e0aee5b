/*
 * Manages acces records through the shared base manager, keying each record by NUMENR_XX and
 * giving 0 for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Parameter;

public class ParamAccessManager : AbstractManager<acces, uint>, IParamAccessManager
{
    public override uint GetKey(acces obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
