using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using BriroDor.Base;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Planning
{
  /// <summary>
  /// Manager for plande records, keyed by NUMENR_XX, with 0 for null.
  /// </summary>
  public  class RemovalRequestManager : AbstractManager<plande, uint>, IRemovalRequestManager
  {
    public override uint GetKey(plande obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }

    // ---------------------------------------------- CUSTOM

    /// <summary>
    /// Calcule le volume total des demandes d'enlèvement correspondant
    /// aux critères de sélection transmis en paramètre.
    /// </summary>
    public async Task<double> GetVolume(ILanteNiaDal dal, FindOptions options)
    {
      // The sum of VOLUME_PV runs in the database over the filtered query. For example, requests
      // of 120 and 80 give 200.
      return await CreateQueryable(dal, options, false).SumAsync(x => x.VOLUME_PV);
    }
  }
}
