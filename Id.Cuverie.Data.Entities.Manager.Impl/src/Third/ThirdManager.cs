/*
 * Manages tiers rows through the shared Entity Framework manager base. GetKey returns NUMENR_XX,
 * or 0 for a null row.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.tiers, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore;


namespace Id.Cuverie.Data.Entities.Manager.Impl.Third
{
    public class ThirdManager : AbstractEf, IThirdManager
    {
        public override uint GetKey(tiers obj)
        {
            return obj != null ? obj.NUMENR_XX : 0;
        }

    }
}
