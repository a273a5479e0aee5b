using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Movement.Transfer;
using Id.Cuverie.Model.Movement.Transfer;
using Id.Cuverie.Services.Movement;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Movement
{
    /// <summary>
    /// Controller for vat transfers; every write runs in one transaction and this class itself
    /// checks no rights.
    /// </summary>
    [ApiController]
    [Route("MovementServices/transfer")]
    [ApiExplorerSettings(GroupName = "Movements")]
    public class TransferMovementServices : ControllerBase, ITransferMovementServices
    {
        /// <summary>
        /// The data layer is set once in the constructor and is shared by every worker the actions
        /// create.
        /// </summary>
        readonly IDalCuverie dal;

        public TransferMovementServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Lecture d'un transfert à partir de son numéro, attention, surtout pour de la debug, il est préférable d'utiliter la recherche à partir des filtres avec le numéro de texte
        /// </summary>
        /// <remarks>
        /// Exemple de requête avec curl :
        /// curl -X GET "https://host/MovementServices/transfer/num123" -H "x-ids-api-key: value1" -H "x-ids-cl: value2" -H "x-ids-cu: value3" -H "x-ids-jwt: value4"
        /// </remarks>
        /// <param name="numMvt">Numéro du transfert</param>
        /// <param name="details">si true, remonte aussi le détail des unités</param>
        /// <returns>TransferMovementInfoModel</returns>
        /// <response code="200">Réussite</response>
        /// <response code="404">L'entité n'existe pas avec ce code</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpGet("{numMvt}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<TransferMovementInfo?> Get(string numMvt, [FromQuery] bool details = false)
        {
            // A missing transfer is not turned into a 404 here; the nullable result is returned as
            // the worker gives it.
            return await new TransferMovementWorker(dal).GetByCode(numMvt, details);
        }

        /// <summary>
        /// Recherche des transferts
        /// </summary>
        /// <param name="model">les filtres et options sur la recherche</param>
        /// <returns>List/IList<TransferMovementInfoModel></returns>
        /// <response code="200">Réussite</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpPost("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<TransferMovementInfo>> FindMovements(TransferMovementFindModel model)
        {
            // The filter and options are passed as received; any check on them is left to the
            // finder.
            return await new TransferMovementFinder(dal).FindMovements(model.Filter, model.Options);
        }

        /// <summary>
        /// Création d'un transfert
        /// </summary>
        /// <param name="movement">le transfert à créer</param>
        /// <returns>TransferMovementInfoModel</returns>
        /// <response code="200">Réussite</response>
        /// <response code="400">Les données fournies sont invalides</response>
        /// <response code="405">L'api key ou le token user ne fonctionne pas/est expiré</response>
        /// <response code="501">Erreur dans le traitement de la demande</response>
        [HttpPost("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<TransferMovementInfo> Create(TransferMovementInfo movement)
        {
            // The transaction is opened before the worker runs, so everything the worker writes
            // for the creation is committed together.
            await dal.Dal.OpenTransactionAsync();            
            var result = await new TransferMovementWorker(dal).Create(movement);
            // The commit comes before the result is returned, so a client never gets a transfer
            // that was not saved.
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        /// <summary>
        /// Modification d'un transfert
        /// </summary>
        /// <param name="numMvt">identifiant du transfer à modifier</param>
        /// <param name="movement">le transfert modifié</param>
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
        public async Task Update(string numMvt, TransferMovementInfo movement)
        {
            await dal.Dal.OpenTransactionAsync();
            // The route number names the transfer to change; the body holds its new content.
            await new TransferMovementWorker(dal).Update(numMvt, movement);
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Suppression d'un transfert
        /// </summary>
        /// <param name="numMvt">id du transfert à supprimer</param>
        /// <returns>void</returns>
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
            // If the deletion throws, the commit below is skipped and nothing is committed.
            await new TransferMovementWorker(dal).Delete(numMvt);
            await dal.Dal.CommitTransactionAsync();
        }
    }
}
