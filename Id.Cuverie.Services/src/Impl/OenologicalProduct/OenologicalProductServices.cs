/*
 * Reads oenological product batches (the prolot entity) over HTTP through a ReadingServiceHelper
 * typed on OenologicalProductInfo, prolot and uint. The list, filtered-list and product/batch
 * endpoints all funnel into GetAllFunction. GetAllFunction turns the filter into FindOptions and,
 * when asked, fills in each product's quantities through OenologicalProductHelper. The three-part
 * route instead reads one record by its full key. No action opens a transaction.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Cuverie.Services.OenologicalProduct;
using Id.Service.Base;
using Id.Cuverie.Info.Business.Product;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Mapping;
using Id.Cuverie.Info.Business.Oenology.Stock;

namespace Id.Cuverie.Services.Impl.OenologicalProduct;

[ApiController]
[Route("OenologicalProductServices")]
[ApiExplorerSettings(GroupName = "OenologicalProducts")]
public class OenologicalProductServices : ControllerBase, IOenologicalProductServices
{
    /// <summary>
    /// Created once per controller instance and used both for list queries and for single-key reads
    /// against the data layer.
    /// </summary>
    private readonly ReadingServiceHelper<OenologicalProductInfo, Data.Entities.Model.prolot, uint> serviceHelper;
    private IDalCuverie dal;

    public OenologicalProductServices(IDalCuverie dal)
    {
        this.dal = dal;
        this.serviceHelper = new ReadingServiceHelper<OenologicalProductInfo, Data.Entities.Model.prolot, uint>();
    }

    [HttpGet]
    [Route("oenologicalProduct/")]
    public async Task<IList<OenologicalProductInfo>> GetAll([FromQuery] bool quantities = false)
    {
        // A null filter yields empty FindOptions, so all products are returned.
        return await this.GetAllFunction(null, quantities);
    }

    [HttpPost]
    [Route("oenologicalProduct/find/")]
    public async Task<IList<OenologicalProductInfo>> GetAllWithFilter(OenologicalProductFilterModel oenologicalFilterModel)
    {
        return await this.GetAllFunction(oenologicalFilterModel.Filter, oenologicalFilterModel.Quantities);
    }

    private async Task<IList<OenologicalProductInfo>> GetAllFunction(OenologicalProductFilters filter, bool quantities)
    {
        // On récupère les filtres venant du GetAllWithFilter.
        // On set ensuite le FindOptions pour pouvoir filtrer les résultats dans la requête SQL.
        var findOptions = CreateFindOptions(filter);

        // On appelle la DAL pour récupérer les produits oenologiques GetAllWithOptions avec les filtres.
        var results = await serviceHelper.GetAllWithOptions(this.dal.Dal, findOptions);

        // Pour chaque produit, on veut retourner ses quantités.
        if (quantities is true)
        {
            OenologicalProductHelper oHelper = new OenologicalProductHelper(dal);
            // Fills the quantities into the already-fetched results list, which is then returned.
            await oHelper.GetAllProductsWithQuantity(results);
        }

        return results;
    }

    private FindOptions CreateFindOptions(OenologicalProductFilters filter)
    {
        var findOptions = new FindOptions();

        // Guards the call from GetAll, which passes no filter at all.
        if (filter is null)
        {
            return findOptions;
        }

        if (filter.ActiveData != null)
        {
            // ActiveData is a nullable bool, converted to the column's string form by
            // MappingTools.BoolToString; the column is named here by a literal rather than a
            // ProlotFields constant.
            findOptions.AddCriterion(Criteria.Equals("LOTACT_PO", MappingTools.BoolToString((bool)filter.ActiveData)));
        }

        if (filter.BatchNumber != null)
        {
            findOptions.AddCriterion(Criteria.Equals(Data.Entities.Model.ProlotFields.NUMLOT_PO, filter.BatchNumber));
        }

        if (filter.Vendor != null)
        {
            findOptions.AddCriterion(Criteria.Equals(Data.Entities.Model.ProlotFields.CODTIE_TI, filter.Vendor));
        }

        if (filter.Product != null)
        {
            findOptions.AddCriterion(Criteria.Equals(Data.Entities.Model.ProlotFields.CODPRO_PR, filter.Product));
        }

        return findOptions;
    }

    /// <summary>
    /// numeroLot is optional in the route. When it is missing, BatchNumber stays null, so only the
    /// product criterion applies and every batch of that product comes back, without quantities.
    /// </summary>
    [HttpGet]
    [Route("oenologicalProduct/{produit}/{numeroLot?}")]
    public async Task<IList<OenologicalProductInfo>> Get(string produit, string numeroLot)
    {
        var filter = new OenologicalProductFilters
        {
            Product = produit,
            BatchNumber = numeroLot
        };
        var filters = new OenologicalProductFilterModel
        {
            Filter = filter,
            Quantities = false
        };
        return await GetAllWithFilter(filters);
    }

    [HttpGet]
    [Route("oenologicalProduct/{produit}/{numeroLot}/{tiers}")]
    public async Task<OenologicalProductInfo> Get(string produit, string numeroLot, string tiers)
    {
        var key = new OenologicalProductKey
        {
            Product = produit,
            Batch = numeroLot,
            Vendor = tiers
        };

        // The lookup uses product, batch and vendor together as the key.
        var prolot = await serviceHelper.GetByCode(dal.Dal, key);

        if (prolot is null)
        {
            // A missing record is reported as DataNotFoundException rather than returned as null.
            throw new DataNotFoundException();
        }

        return prolot;
    }
}
