using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Movement.Winery;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Services.Movement;
using Id.Service.Base;
using Id.Common.Mediator;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Movement
{
    /// <summary>
    /// Controller for press movements; each worker also gets the mediator, and every write runs in
    /// one transaction.
    /// </summary>
    [ApiController]
    [Route("MovementServices/winery")]
    [ApiExplorerSettings(GroupName = "Movements")]
    public class WineryMovementServices : ControllerBase, IWineryMovementServices
    {
        /// <summary>
        /// Dal
        /// </summary>
        IDalCuverie dal;
        /// <summary>
        /// The mediator is given to each worker, unlike the finder, which gets only the data layer.
        /// </summary>
        IMediator mediator;

        /// <summary>
        /// constructeur avec dal
        /// </summary>
        /// <param name="dal">le dal de l'aplication Cuverie</param>
        /// <param name="mediator">le media tool de l'aplication Cuverie</param>
        public WineryMovementServices(IDalCuverie dal, IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }

        /// <summary>
        /// Lecture d'un pressoir à partir de son numéro, attention, surtout pour de la debug, il est préférable d'utiliter la recherche à partir des filtres avec le numéro de texte
        /// </summary>
        /// <remarks>
        /// Exemple de requête avec curl :
        /// curl -X GET "https://host/MovementServices/winery/num123" -H "x-ids-api-key: value1" -H "x-ids-cl: value2" -H "x-ids-cu: value3" -H "x-ids-jwt: value4"
        /// </remarks>
        /// <param name="numMvt">Numéro de pressoir</param>
        /// <returns>WineryMovementInfo</returns>
        /// <response code="200">Réussite</response>
        /// <response code="404">L'entité n'existe pas avec ce code</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpGet("{numMvt}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<WineryMovementInfo?> Get(string numMvt, [FromQuery] bool details = false)
        {
            // A missing press movement is returned as null here rather than raised as a 404 by
            // this action.
            return await new WineryMovementWorker(dal, mediator).GetByCode(numMvt, details);
        }

        /// <summary>
        /// recherche des mouvements de pressoir suivant des filtres spécifiés
        /// </summary>
        /// <param name="model">critères généraux de recherche</param>
        /// <returns>List<WineryMovementInfo></returns>
        /// <response code="200">Réussite</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpPost("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<WineryMovementInfo>> FindMovements(WineryMovementFindModel model)
        {
            // Search uses only the data layer; the mediator is not passed to the finder.
            return await new WineryMovementFinder(dal).FindMovements(model.Filter, model.Options);
        }

        /// <summary>
        /// Création d'un mouvement de pressoir
        /// </summary>
        /// <param name="movement">le pressoir à créer</param>
        /// <returns>WineryMovementInfo</returns>
        /// <response code="200">Réussite</response>
        /// <response code="400">Les données fournies sont invalides</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpPost("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<WineryMovementInfo> Create(WineryMovementInfo movement)
        {
            // The transaction is opened before the worker runs, so the press movement and
            // everything the worker writes with it are committed together.
            await dal.Dal.OpenTransactionAsync();
            var result = await new WineryMovementWorker(dal, mediator).Create(movement);
            // The commit comes before the result is returned, so the client only receives a
            // movement that was saved.
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        /// <summary>
        /// Modification d'un mouvement de pressoir
        /// </summary>
        /// <param name="numMvt">identifiant du mouvement à modifier</param>
        /// <param name="movement">le mouvement de pressoir modifié</param>
        /// <returns>void</returns>
        /// <response code="200">Réussite</response>
        /// <response code="400">Les données fournies sont invalides</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpPut("{numMvt}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Update(string numMvt, WineryMovementInfo movement)
        {
            await dal.Dal.OpenTransactionAsync();
            // If the update throws, the commit below is skipped and nothing is committed.
            await new WineryMovementWorker(dal, mediator).Update(numMvt, movement);
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Suppression d'un mouvement de pressoir
        /// </summary>
        /// <param name="numMvt">id du pressoir à supprimer</param>
        /// <returns>Task</returns>
        /// <response code="200">Réussite</response>
        /// <response code="400">Les données fournies sont invalides</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpDelete("{numMvt}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Delete(string numMvt)
        {
            await dal.Dal.OpenTransactionAsync();
            // The deletion is committed only if the worker returns without an error.
            await new WineryMovementWorker(dal, mediator).Delete(numMvt);
            await dal.Dal.CommitTransactionAsync();
        }
    }
}
