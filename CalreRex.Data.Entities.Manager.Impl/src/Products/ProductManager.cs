using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class ProductManager : AbstractManager<pprorec, uint>, IProductManager {
    public async Task<ProductDefinition> GetDefinition(ILanteNiaDal dal, string product, string year, IList<string>? centers = null) {
      // Joins the product to its yearly yield on product code and year, and only the first match
      // is kept. Produit is null when the product does not exist; Rendement is null when no yearly yield matches.
      var definition = await ((IEfDal)dal).Context.Set<pprorec>()
        .Where(pro => pro.CODDEN_DM == product)
        .Select(pro => new {
                pro,
                vaa = ((IEfDal)dal).Context.Set<pprovaa>()
                  .FirstOrDefault(vaa => vaa.CODDEN_DM == pro.CODDEN_DM && vaa.ANNEEV_XX == year)
              })
                .FirstOrDefaultAsync();

      // Per-site yields are only queried when centers is given; otherwise RendementsCentre stays
      // null.
      return new ProductDefinition() {
        Produit = definition?.pro,
        Rendement = definition?.vaa,
        RendementsCentre = centers != null ? await GetDefinitionCentres(dal, product, year, centers) : null
      };
    }

    /// <summary>
    /// Returns yields for the product and year at the listed sites only; an empty list returns no
    /// rows.
    /// </summary>
    public async Task<IList<pprovac>> GetDefinitionCentres(ILanteNiaDal dal, string product, string year, IList<string> centers) {
      return await ((IEfDal)dal).Context.Set<pprovac>()
        .Where(vac => vac.CODDEN_DM == product
            && vac.ANNEEV_XX == year
            && centers.Contains(vac.CODCEN_CN))
        .ToListAsync();
    }

    public override uint GetKey(pprorec? obj) {
      if (obj != null) {
        return obj.NUMENR_XX;
      }
      return 0;
    }

    /// <summary>
    /// Sorts by ORDRES_XX, then product code to break ties.
    /// </summary>
    protected override string GetDefaultOrder() {
      return $"it.{nameof(pprorec.ORDRES_XX)}, it.{nameof(pprorec.CODDEN_DM)}";
    }
  }
}
