/*
 * Serves per-type lists of favorite strings over HTTP: GET reads a list, PUT adds entries, POST
 * sets the list and DELETE removes entries. Every endpoint builds a new DataFavoritesHandler
 * around dal.Dal. Each write call on the handler runs between an open-transaction and a commit
 * call on that same Dal, while the read does not open a transaction.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Service.Base;
using Id.Service;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl;

/// <summary>
/// All routes below sit under the FavorisServices prefix and are grouped as Favorites in the API
/// explorer.
/// </summary>
[ApiController]
[Route("FavorisServices")]
[ApiExplorerSettings(GroupName = "Favorites")]
public class FavoriteDataServices
    : ControllerBase, IFavoriteDataServices
{
    private IDalApports dal;

    public FavoriteDataServices(IDalApports dal)
    {
        this.dal = dal;
    }

    [HttpGet]
    [Route("favoris/donnees/{type}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<string>> GetFavoritesData(string type)
    {
        // The handler is built fresh for this request and shares the same Dal the write endpoints
        // use.
        return await new DataFavoritesHandler(this.dal.Dal).GetFavorites(type);
    }

    [HttpPut]
    [Route("favoris/donnees/{type}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task AddFavoritesData(string type, IList<string> data)
    {
        // Opened with no argument here, while the generic table services pass default explicitly.
        await this.dal.Dal.OpenTransactionAsync();

        // Adds the given strings to the favorites of this type.
        await new DataFavoritesHandler(this.dal.Dal).AddToFavorites(type, data);

        await this.dal.Dal.CommitTransactionAsync();
    }

    [HttpPost]
    [Route("favoris/donnees/{type}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task SetFavoritesData(string type, IList<string> data)
    {
        // The handler's removal and insertion are committed together.
        await this.dal.Dal.OpenTransactionAsync();

        await new DataFavoritesHandler(this.dal.Dal).SetFavorites(type, data);

        await this.dal.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Two routes reach this method: without the data segment, data keeps its null default.
    /// </summary>
    [HttpDelete]
    [Route("favoris/donnees/{type}")]
    [Route("favoris/donnees/{type}/{data}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task DeleteFavoritesData(string type, string? data = null)
    {
        await this.dal.Dal.OpenTransactionAsync();

        // data may be null when the shorter route matched, and the handler receives it as is.
        await new DataFavoritesHandler(this.dal.Dal).DeleteFavorites(type, data);

        await this.dal.Dal.CommitTransactionAsync();
    }
}
