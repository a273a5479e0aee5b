/*
 * Business key that maps its Code onto a VineyardFamilyPk, the primary key of a famcru row.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Base;

public class VineyardFamilyKey : AbstractCodeBusinessKey<famcru>
{
    public override IPrimaryKey<famcru> ToPrimaryKey()
    {
        return new VineyardFamilyPk() { Code = Code };
    }
}
