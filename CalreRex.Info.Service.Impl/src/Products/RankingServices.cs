/*
 * Exposes product rankings over HTTP under the "ClassementServices" route, with listing, lookup by
 * code, creation, update and deletion. Each action builds a fresh RankingWorker from the two
 * injected data access layers, so no worker state carries over between requests. The three write
 * actions open a transaction on dal.Dal before calling the worker and commit it afterwards, while
 * the two reads use no transaction.
 */
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CalreRex.Info.Model.Products;
using Id.Service.Base;
using CalreRex.Info.Business.Products;
using CalreRex.Info.Service.Products;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;

namespace CalreRex.Info.Service.Impl.Products
{
    /// <summary>
    /// Services without callback, called with asynchronous process.
    /// </summary>
    [ApiController]
    [Route(ServicesPath)]
    [ApiExplorerSettings(GroupName = "Products")]
    public class RankingServices : ControllerBase, IRankingServices, IService
    {
        #region Private and protected members

        /// <summary>
        /// Le chemin d'accès au services.
        /// </summary>
        public const string ServicesPath = "ClassementServices";

        /// <summary>
        /// Its Dal member carries the transaction calls of the write actions, and the whole object
        /// is handed to every worker.
        /// </summary>
        private IDalApports dal;

        /// <summary>
        /// Only forwarded to RankingWorker and never used directly here.
        /// </summary>
        private IDalBase dalBase;

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Constructor used in dependency injection.
        /// </summary>
        /// <param name="dal">Data access layer.</param>
        /// <param name="dalBase">Base data access layer.</param>
        public RankingServices(IDalApports dal, IDalBase dalBase)
        {
            // Both layers are kept as injected and shared by every worker this controller instance
            // creates.
            this.dal = dal;
            this.dalBase = dalBase;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Get all categories of rankings.
        /// </summary>
        /// <returns>An array of rankings</returns>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200, Type = typeof(IList<RankingInfo>))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<RankingInfo>> GetAll()
        {
            RankingWorker worker = new RankingWorker(this.dal, this.dalBase);

            // The worker receives null as its only argument, since this action takes nothing from
            // the request.
            return await worker.GetAll(null);
        }

        /// <summary>
        /// Gets the code ranking.
        /// </summary>
        /// <param name="id">Code du classement demandé</param>
        /// <returns>
        /// The info for the given ranking.
        /// </returns>
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200, Type = typeof(RankingInfo))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<RankingInfo> Get(string id)
        {

            RankingWorker worker = new RankingWorker(this.dal, this.dalBase);

            // The route value becomes the ranking code unchanged; for example, GET
            // ClassementServices/ABC builds a key whose Code is "ABC".
            var key = new RankingKey { Code = id };

            return await worker.GetByCode(key);
        }

        /// <summary>
        /// Crée un nouveau classement de produits.
        /// </summary>
        /// <param name="classement">Classement.</param>
        /// <returns>The created ranking.</returns>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200, Type = typeof(RankingInfo))]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<RankingInfo> Create(RankingInfo classement)
        {
            // The transaction is opened before the worker exists so that everything Create writes
            // falls inside it.
            await this.dal.Dal.OpenTransactionAsync();

            RankingWorker worker = new RankingWorker(this.dal, this.dalBase);
            RankingInfo result = await worker.Create(classement);

            // The commit is reached only when Create returns without throwing, and the worker's
            // result is then returned to the caller.
            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        /// Permet de modifier un classement.
        /// </summary>
        /// <param name="code">Code classement.</param>
        /// <param name="classement">Classement.</param>
        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Update(string code, RankingInfo classement)
        {
            await this.dal.Dal.OpenTransactionAsync();

            RankingWorker worker = new RankingWorker(this.dal, this.dalBase);
            // The ranking to change is chosen by the code in the route, not by any value in the
            // request body.
            var key = new RankingKey { Code = code };
            // CancellationToken.None gives the worker a token that never signals, so aborting the
            // request does not cancel the update.
            await worker.Update(key, classement, CancellationToken.None);

            // The commit runs only after Update completes without throwing.
            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Permet de supprimer un classement.
        /// </summary>
        /// <param name="code">Code classement.</param>
        [HttpDelete]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Delete(string code)
        {
            await this.dal.Dal.OpenTransactionAsync();

            RankingWorker worker = new RankingWorker(this.dal, this.dalBase);
            // As with Get and Update, the code from the route alone identifies the ranking to
            // remove.
            var key = new RankingKey { Code = code };
            await worker.Delete(key);

            // The commit runs only after Delete completes without throwing.
            await this.dal.Dal.CommitTransactionAsync();
        }
        #endregion
    }
}
