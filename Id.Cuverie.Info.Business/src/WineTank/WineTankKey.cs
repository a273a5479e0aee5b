/*
 * A business key for a tank. ToPrimaryKey copies the inherited Code into a new TankPk, which then
 * serves as the primary key of the cuve entity.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.WineTank;

public class WineTankKey : AbstractCodeBusinessKey<cuve>
{
    public override IPrimaryKey<cuve> ToPrimaryKey()
    {
        TankPk tankPk = new()
        {
            Code = Code
        };
        return tankPk;
    }
}
