/*
 * Manages lieu rows through the shared Entity Framework manager base, which this class configures
 * with a key and a default sort order.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.lieu, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Site
{
    public class LocationManager : AbstractEf, ILocationManager
    {
        public override uint GetKey(lieu? obj)
        {
            // A null row maps to key 0.
            return obj != null ? obj.NUMENR_XX : 0;
        }


        protected override string GetDefaultOrder()
        {
            // Sorts by ORDRES_LI, with CODLIE_LI breaking ties.
            return "it.ORDRES_LI, it.CODLIE_LI";
        }

    }
}
