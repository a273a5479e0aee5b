/*
 * Manager for anaelot rows, keyed by NUMENR_XX, with a lookup that returns the first row whose
 * LIBLOT_AL equals the given text.
 */
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
    public class SampleBatchManager : AbstractManager<anaelot, uint>, ISampleBatchManager
    {
        public override uint GetKey(anaelot obj)
        {
            // A null object maps to key 0.
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<anaelot> GetByLiblot(ILanteNiaDal dal, string liblot)
        {
            // The dal must be an IEfDal, or the cast throws; the result is null when no row
            // matches.
            return await ((IEfDal)dal).Context.Set<anaelot>().Where(x => x.LIBLOT_AL == liblot).FirstOrDefaultAsync();
        }
    }
}
