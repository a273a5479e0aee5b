/*
 * Manages cuvope rows through the shared Entity Framework manager base; GetKey returns NUMENR_XX,
 * or 0 for a null row.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.cuvope, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore;


namespace Id.Cuverie.Data.Entities.Manager.Impl.Tank
{
    public class TankOperationManager : AbstractEf, ITankOperationManager
    {
        public override uint GetKey(cuvope? obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

    }
}
