/*
 * Keys pappell records by NUMENR_XX, orders them by default on ORDRES_XX then CODAPP_AP, and lists
 * them through GetRankings, which narrows the whole set by optional filter criteria before one
 * database query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Id.Common.Tools;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class RankingManager : AbstractManager<pappell, uint>, IRankingManager {
    public override uint GetKey(pappell? obj) {
      if (obj != null) {
        return obj.NUMENR_XX;
      }
      return 0;
    }

    protected override string GetDefaultOrder() {
      return $"it.{nameof(pappell.ORDRES_XX)}, it.{nameof(pappell.CODAPP_AP)}";
    }

    public async Task<IList<pappell>> GetRankings(ILanteNiaDal dal, RankingFilter filters) {
      if (filters == null) {
        throw new ArgumentNullException("filtres", "Filters can't be null");
      }

      // Starts from every pappell row; each filter below narrows this still unexecuted query.
      var applications = ((IEfDal)dal).Context.Set<pappell>().Select(app => app);
      string classement = filters.Classement.Description();
      // A null or empty Classement description adds no class filter.
      if (!string.IsNullOrEmpty(classement)) {
        applications = applications.Where(x => x.CLASSM_AP == classement);
      }
      // Stacks on any class filter, so a row must match both.
      if (filters.ReserveTypeApport) {
        applications = applications.Where(x => x.TYPAPP_AP == "RSQ");
      }
      // The query runs only here, after all filters are added.
      return await applications.ToListAsync();
    }
  }
}
