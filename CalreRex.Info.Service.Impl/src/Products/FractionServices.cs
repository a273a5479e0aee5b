/*
 * Exposes create, read, update and delete HTTP endpoints for fraction records under the
 * FractionServices route. Each endpoint delegates to a new FractionWorker built from the two
 * injected data-access objects. The read endpoints pass the details query flag to the worker's
 * GetDetails property before fetching. The write endpoints wrap the worker call between opening
 * and committing a transaction on dal.Dal. Apart from the two injected references, nothing is kept
 * between requests, so each request gets its own worker.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Products;
using CalreRex.Info.Model.Products;
using CalreRex.Info.Service.Products;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Products
{
    /// <summary>
    ///     Services to access object Fraction table
    /// </summary>
    [ApiController]
    [Route("FractionServices")]
    [ApiExplorerSettings(GroupName = "Products")]
    public class FractionServices : ControllerBase, IFractionServices
    {
        /// <summary>
        /// Gestionnaire de la base de données
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Second data-access object, handed together with dal to every FractionWorker this
        /// controller creates.
        /// </summary>
        private IDalBase dalBase;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="dal">Gestionnaire de la base de données</param>
        public FractionServices(IDalApports dal, IDalBase dalBase)
        {
            // Both references are stored as given and shared by every endpoint on this controller
            // instance.
            this.dal = dal;
            this.dalBase = dalBase;
        }

        /// <summary>
        ///     Ask for all objects Fraction table
        /// </summary>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<FractionInfo>> GetAll([FromQuery] bool details)
        {
            // The object initializer sets GetDetails before GetAll runs, and null is passed as
            // GetAll's argument. When the details query parameter is absent, model binding
            // supplies false.
            return await new FractionWorker(this.dal, this.dalBase) { GetDetails = details }.GetAll(null);
        }


        /// <summary>
        ///     Ask for a specific objects Fraction table
        /// </summary>
        /// <param name="id">Identifier of asked item</param>
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<FractionInfo> Get(string id, [FromQuery] bool details)
        {
            // GetDetails must be assigned before GetByCode is awaited, because the worker reads it
            // during that call.
            FractionWorker worker = new FractionWorker(this.dal, this.dalBase);
            worker.GetDetails = details;
            // The id route segment becomes the Code of a FractionKey, and Code is the only key
            // field set here. The worker's lookup determines the result when no record has that
            // code.
            return await worker.GetByCode(new FractionKey() { Code = id });
        }

        /// <summary>
        ///     Create one  objects Fraction table
        /// </summary>
        /// <param name="fraction">New FractionInfo to store</param>
        /// <return>Inserted FractionInfo</return>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<FractionInfo> Create(FractionInfo fraction)
        {
            // The transaction is opened before the worker runs so that Create's insert belongs to
            // it. The commit below is reached only if Create completes without throwing.
            await this.dal.Dal.OpenTransactionAsync();

            // The result is held until after the commit, so the caller receives it only once the
            // transaction has been committed.
            FractionInfo result = await new FractionWorker(this.dal, this.dalBase).Create(fraction);

            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        ///     Update one  objects Fraction table
        /// </summary>
        /// <param name="code">Identifier of asked item</param>
        /// <param name="fraction">Update FractionInfo to store</param>
        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Update(string code, FractionInfo fraction)
        {
            // This follows the same open, work, commit order as Create, and an exception from the
            // worker's Update skips the commit.
            await this.dal.Dal.OpenTransactionAsync();

            FractionWorker worker = new FractionWorker(this.dal, this.dalBase);
            // The route code is wrapped in the key and passed alongside the body. The worker
            // decides how that key relates to any code carried in the FractionInfo itself.
            await worker.Update(new FractionKey { Code = code }, fraction);

            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        ///     Delete one  objects Fraction table
        /// </summary>
        /// <param name="code">Identifier of asked item</param>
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
            // The removal runs inside a transaction that is committed only after the worker's
            // Delete returns normally.
            await this.dal.Dal.OpenTransactionAsync();

            FractionWorker worker = new FractionWorker(this.dal, this.dalBase);
            await worker.Delete(new FractionKey { Code = code });

            await this.dal.Dal.CommitTransactionAsync();
        }
    }
}
