/*
 * Manages invente rows through the shared Entity Framework manager base, keying each row by
 * NUMENR_XX and a null row by 0.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.invente, uint>;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Tank
{
    public class TankInventoryHeaderManager : AbstractEf, ITankInventoryHeaderManager
    {
        public override uint GetKey(invente? obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
