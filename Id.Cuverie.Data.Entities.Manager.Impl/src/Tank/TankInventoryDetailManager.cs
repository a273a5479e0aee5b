/*
 * Manages inventd rows and sums the inventoried volume for a tank and inventory type, optionally
 * narrowed to one inventory code. The sum runs as a single database query.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.inventd, uint>;
using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Tank
{
    public class TankInventoryDetailManager : AbstractEf, ITankInventoryDetailManager
    {

        public override uint GetKey(inventd obj)
        {
            return obj != null ? obj.NUMENR_XX : 0;
        }

        public async Task<decimal> GetVolume(ILanteNiaDal dal,
                                            string wineTank,
                                            string type,
                                            string inventoryCode)
        {
            // The cast assumes dal is an IEfDal.
            var set = (dal as IEfDal).Context.Set<inventd>()
                                        .Where(inv => inv.CODCUV_CU.Equals(wineTank)
                                                    && inv.TYPINV_IV.Equals(type));

            // A null inventoryCode leaves this filter off, so the sum spans every inventory of
            // that tank and type.
            if (inventoryCode != null)
                set = set.Where(x => x.CODINV_IV.Equals(inventoryCode));


            // Grouping on the constant true puts all matched rows into one group, so Sum runs in
            // the database. With no rows there is no group, and FirstOrDefaultAsync gives 0. For
            // example, rows of 120.5 and 79.5 return 200.
            double result = await set.GroupBy(inv => true)
                                    .Select(invGroup => invGroup.Sum(x => x.VOLUME_IV))
                                    .FirstOrDefaultAsync();

            return (decimal)result;
        }
    }
}
