/*
 * Business key that maps its Code onto a CarrierPk, the primary key of a transp row.
 */
using Id.Cuverie.Data.Entities.Manager.Carrier;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Base;

public class CarrierKey : AbstractCodeBusinessKey<transp>
{
    public override IPrimaryKey<transp> ToPrimaryKey()
    {
        return new CarrierPk() { Code = Code };
    }
}
