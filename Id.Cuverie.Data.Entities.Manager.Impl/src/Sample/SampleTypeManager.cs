/*
 * Binds AbstractManager to anatyp records with uint keys read from NUMENR_XX, 0 for a null record,
 * and a default ordering by ORDRES_XX then CODANA_AT. One extra lookup reads the entity set
 * directly from the Entity Framework context behind the ILanteNiaDal.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using BriroDor.Base;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
  public class SampleTypeManager : AbstractManager<anatyp, uint>, ISampleTypeManager
  {
    public override uint GetKey(anatyp obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }

    /// <summary>
    /// Retourne l'objet anatyp correspondant à codeAna avec le champ SOBLMC_AT = "O"
    /// </summary>
    public async Task<anatyp> GetByCodeAnaMandatory(ILanteNiaDal dal, string codana_at)
    {
      // Returns null when no record for the code has SOBLMC_AT "O"; with several matches the
      // unordered query yields whichever comes first.
      return await ((IEfDal)dal).Context.Set<anatyp>().Where(x => x.CODANA_AT == codana_at && x.SOBLMC_AT == "O").FirstOrDefaultAsync();
    }

    protected override string? GetDefaultOrder()
    {
      return "it.ORDRES_XX, it.CODANA_AT";
    }

  }
}
