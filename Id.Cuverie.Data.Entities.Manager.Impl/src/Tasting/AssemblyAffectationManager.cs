/*
 * Manages yasstab rows through the shared Entity Framework manager base; GetKey returns NUMENR_XX,
 * or 0 for a null row.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.yasstab, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore;


namespace Id.Cuverie.Data.Entities.Manager.Impl.Tasting
{
    public class AssemblyAffectationManager : AbstractEf, IAssemblyAffectationManager
    {

        public override uint GetKey(yasstab? obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

    }
}
