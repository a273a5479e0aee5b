/*
 * Exposes harvest parcels and their geometries over HTTP for a chosen harvest year. Every action
 * builds a new WorkersFactoryFactory from the injected data access, awaits the factory it creates,
 * and asks it for a parcels worker for the requested year. The worker then gets either a null
 * filter, meaning list everything, or the posted FindParcelsModel. Apart from the injected data
 * access, nothing is kept between requests.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.Parcels;
using CalreRex.Info.Model.Harvest.Parcels;
using CalreRex.Info.Service.Harvest.Parcels;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Harvest.Parcels;

[ApiController]
[Route("HarvestParcelServices")]
[ApiExplorerSettings(GroupName = "Harvest Parcels")]
public class HarvestParcelServices : ControllerBase, IHarvestParcelServices
{
    private readonly IDalApports dal;

    public HarvestParcelServices(IDalApports dal)
    {
        this.dal = dal;
    }

    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestParcelInfo>> GetParcels([FromQuery(Name = "annee")] string? year = null
                                                         , [FromQuery(Name = "withGeometry")] bool withGeometry = false)
    {
        // The query parameter is called annee on the wire but year in code. When it is absent,
        // null goes to CreateParcelsWorker, which decides what year that means; the null filter
        // asks the worker for all parcels.
        return await (await new WorkersFactoryFactory(dal).CreateFactory())
                  .CreateParcelsWorker(year)
                  .GetParcels(null, withGeometry);
    }

    [HttpGet]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<HarvestParcelInfo> GetParcel(string id
                                                 , [FromQuery(Name = "annee")] string? year = null
                                                 , [FromQuery(Name = "withGeometry")] bool withGeometry = false)
    {
        // The id path segment is passed straight through; this action does no lookup or not-found
        // check of its own.
        return await (await new WorkersFactoryFactory(dal).CreateFactory())
                  .CreateParcelsWorker(year)
                  .GetParcel(id, withGeometry);
    }

    [HttpPost]
    [Route("find")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestParcelInfo>> FindParcels(FindParcelsModel model
                                                          , [FromQuery(Name = "withGeometry")] bool withGeometry = false)
    {
        // The year travels inside the posted model rather than the query string, so one model
        // selects both the year and the filter.
        return await (await new WorkersFactoryFactory(dal).CreateFactory())
                  .CreateParcelsWorker(model.Year)
                  .GetParcels(model, withGeometry);
    }

    [HttpGet]
    [Route("geometry")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ParcelGeometryInfo>> GetParcelGeometry([FromQuery(Name = "annee")] string? year = null)
    {
        // Geometry-only listing, so there is no withGeometry switch here.
        return await (await new WorkersFactoryFactory(dal).CreateFactory())
                  .CreateParcelsWorker(year)
                  .GetParcelGeometries(null);
    }

    [HttpPost]
    [Route("geometry/find")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ParcelGeometryInfo>> FindParcelGeometry(FindParcelsModel model)
    {
        // Same year-from-model rule as FindParcels, applied to the geometry call.
        return await (await new WorkersFactoryFactory(dal).CreateFactory())
                  .CreateParcelsWorker(model.Year)
                  .GetParcelGeometries(model);
    }
}
