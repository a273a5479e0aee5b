/*
 * Exposes an HTTP API that lists entity records and fetches one by id, both optionally scoped by a
 * year read from the "annee" query parameter. Each request builds a new worker factory from the
 * injected data access object, asks it for an entities worker for that year, and hands the call to
 * that worker. Nothing is cached between requests, so both endpoints always read through a fresh
 * factory.
 */
namespace CalreRex.Info.Service.Impl.Harvest.Parcels;

using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.Parcels;
using CalreRex.Info.Model.Harvest.Parcels;
using CalreRex.Info.Service.Harvest.Parcels;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

/// <summary>
///     <para>
///        Entity service
///     </para>
/// </summary>
[ApiController]
[Route("HarvestParcelEntityServices")]
[ApiExplorerSettings(GroupName = "Harvest Parcels")]
public class HarvestParcelEntityServices : ControllerBase, IHarvestParcelEntityServices
{
    /// <summary>
    /// Held only to seed the per-request worker factory; neither endpoint reads data through it
    /// directly.
    /// </summary>
    private readonly IDalApports dal;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dal">Database definition</param>
    public HarvestParcelEntityServices(IDalApports dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Les entités de l'application
    /// </summary>
    /// <returns>Liste des entités</returns>
    [HttpGet("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<EntityInfo>> GetEntities([FromQuery(Name = "annee")] string year = null)
    {
        // The factory is created and awaited on every call, and a null year is passed to
        // CreateEntitiesWorker unchanged.
        var workerFactory = await new WorkersFactoryFactory(this.dal).CreateFactory();
        var worker = workerFactory.CreateEntitiesWorker(year);
        return await worker.GetEntities();
    }

    /// <summary>
    /// One entity, including deleted ones
    /// </summary>
    /// <param name="id">entity identifier</param>
    /// <returns>Entity</returns>
    [HttpGet("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<EntityInfo> GetEntity(string id, [FromQuery(Name = "annee")] string year = null)
    {
        var workerFactory = await new WorkersFactoryFactory(this.dal).CreateFactory();
        var worker = workerFactory.CreateEntitiesWorker(year);
        // The worker returns null for an unknown id rather than throwing, which is why the check
        // below is needed.
        var entity = await worker.GetEntity(id);

        // A null result becomes DataNotFoundException, which matches the 404 listed in the
        // response attributes.
        if (entity == null)
        {
            throw new DataNotFoundException();
        }

        return entity;
    }
}
