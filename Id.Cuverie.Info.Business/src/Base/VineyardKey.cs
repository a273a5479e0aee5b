/*
 * Business key that maps its Code onto a VineyardPk, the primary key of a cru row.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Base;

public class VineyardKey : AbstractCodeBusinessKey<cru>
{
    public override IPrimaryKey<cru> ToPrimaryKey()
    {
        return new VineyardPk() { Code = Code };
    }
}
