/*
 * Exposes create, read, update and delete HTTP endpoints for fraction type records, served under
 * the TypeFractionServices route rather than the class name. Every endpoint builds a fresh
 * FractionTypeWorker from the injected dal and dalBase and forwards the route code wrapped in a
 * FractionTypeKey. Unlike the fraction endpoints, the reads take no details flag. Create, Update
 * and Delete each open a transaction on dal.Dal, run the worker, then commit. That means the
 * commit is reached only when the worker call finishes without an exception.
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
    ///     Services to access object pfratyp table
    /// </summary>
    [ApiController]
    [Route("TypeFractionServices")]
    [ApiExplorerSettings(GroupName = "Products")]
    public class FractionTypeServices : ControllerBase, IFractionTypeServices
    {
        /// <summary>
        /// Gestionnaire de la base de données
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Second data-access object, passed alongside dal to each FractionTypeWorker created here.
        /// </summary>
        private IDalBase dalBase;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="dal">Gestionnaire de la base de données</param>
        public FractionTypeServices(IDalApports dal, IDalBase dalBase)
        {
            // Both references are kept unchanged for the lifetime of the controller instance and
            // reused by all five endpoints.
            this.dal = dal;
            this.dalBase = dalBase;
        }

        /// <summary>
        ///     Ask for all objects pfratyp table
        /// </summary>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<FractionTypeInfo>> GetAll()
        {
            // A worker is created for this single call, and null is passed as GetAll's argument,
            // with no other configuration applied first.
            return await new FractionTypeWorker(this.dal, this.dalBase).GetAll(null);
        }


        /// <summary>
        ///     Ask for a specific objects pfratyp table
        /// </summary>
        /// <param name="id">Identifier of asked item</param>
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<FractionTypeInfo> Get(string id)
        {
			// No GetDetails property is set here, so the worker runs with whatever defaults it
			// has.
			FractionTypeWorker worker = new FractionTypeWorker(this.dal, this.dalBase);
			// The id segment becomes the key's Code. Any not-found outcome comes from the worker's
			// lookup, not from this method.
			return await worker.GetByCode(new FractionTypeKey() { Code = id });
        }

        /// <summary>
        ///     Create one  objects pfratyp table
        /// </summary>
        /// <param name="fractionType">New FractionTypeInfo to store</param>
        /// <return>Inserted FractionTypeInfo</return>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<FractionTypeInfo> Create(FractionTypeInfo fractionType)
        {
            // The transaction must be open before the worker's Create runs, so that the insert is
            // part of it.
            await this.dal.Dal.OpenTransactionAsync();

            // The returned FractionTypeInfo is kept aside and only returned after the commit has
            // succeeded.
            FractionTypeInfo result = await new FractionTypeWorker(this.dal, this.dalBase).Create(fractionType);

            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        ///     Update one  objects pfratyp table
        /// </summary>
        /// <param name="code">Identifier of asked item</param>
        /// <param name="fractionType">Update FractionTypeInfo to store</param>
        [HttpPut]
        [Route("{code}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", Type = typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task Update(string code, FractionTypeInfo fractionType)
        {
            // This uses the same transaction bracket as Create. If the worker throws,
            // CommitTransactionAsync is never called.
            await this.dal.Dal.OpenTransactionAsync();

            // The route code, not a value from the body, forms the key handed to the worker along
            // with the new data.
            FractionTypeWorker worker = new FractionTypeWorker(this.dal, this.dalBase);
            await worker.Update(new FractionTypeKey { Code = code }, fractionType);

            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        ///     Delete one  objects pfratyp table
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
            // The deletion is committed only when the worker's Delete returns without an
            // exception.
            await this.dal.Dal.OpenTransactionAsync();

            FractionTypeWorker worker = new FractionTypeWorker(this.dal, this.dalBase);
            await worker.Delete(new FractionTypeKey { Code = code });

            await this.dal.Dal.CommitTransactionAsync();
        }
    }
}
