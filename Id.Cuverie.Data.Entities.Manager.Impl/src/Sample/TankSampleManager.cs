/*
 * Binds AbstractManager to anacuve records with uint keys read from NUMENR_XX, 0 for a null
 * record. GetByTankCode casts the ILanteNiaDal to IEfDal to query the set directly.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using BriroDor.Base;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
  public class TankSampleManager : AbstractManager<anacuve, uint>, ITankSampleManager
  {
    public override uint GetKey(anacuve obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }

    // ---------------------------------------------- CUSTOM

    public async Task<IList<anacuve>> GetByTankCode(ILanteNiaDal dal, string tankCode)
    {
      // Loads every row for the tank with no ordering or paging; ToListAsync gives an empty list,
      // not null, when none match.
      return await ((IEfDal)dal).Context.Set<anacuve>()
                         .Where(ac => tankCode.Equals(ac.CODCUV_CU))
                         .ToListAsync();
    }
  }
}
