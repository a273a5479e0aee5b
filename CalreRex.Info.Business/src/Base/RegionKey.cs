/*
 * Business key for regions: ToPrimaryKey copies the code into a RegionPk so the pregion row can be
 * addressed.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Base;

public class RegionKey : AbstractCodeBusinessKey<pregion>
{
    public override IPrimaryKey<pregion> ToPrimaryKey()
    {
        return new RegionPk
        {
            Code = Code
        };
    }
}
