/*
 * Exposes ingredient create, read, update and delete over HTTP under the IngredientServices route,
 * handing each operation to a new IngredientWorker built on the injected dal. The write actions
 * open a transaction on dal.Dal before the worker call and commit it after, with the worker given
 * that same dal. The read actions call the worker directly and open no transaction. Route ids are
 * wrapped into an IngredientKey through its Code property before they reach the worker.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Product.Ingredients;
using Id.Cuverie.Model.Product.Ingredients;
using Id.Cuverie.Services.Product.Ingredients;
using BriroDor.Base.Transaction;
using Id.Service.Base;
using Id.Service.Base.Workers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Product.Ingredients
{
    /// <summary>
    /// With ApiController, a complex parameter such as IngredientInfo is bound from the request
    /// body, while id is bound from the matching route segment.
    /// </summary>
    [ApiController]
    [Route("IngredientServices")]
    [ApiExplorerSettings(GroupName = "Products")]
    public class IngredientServices : ControllerBase, IIngredientServices
    {
        #region Properties

        /// <summary>
        /// Data access object received by constructor injection. Every action passes this same
        /// instance to its worker and uses its Dal member to open and commit transactions.
        /// </summary>
        private IDalCuverie dal;

        #endregion Properties

        #region Constructors

        public IngredientServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Create a ingredient in database
        /// </summary>
        /// <param name="data">Ingredient to create</param>
        /// <returns>Created ingredient</returns>
        [HttpPost]
        [Route("ingredient/")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status500InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IngredientInfo> Create(IngredientInfo data)
        {
            IngredientWorker worker = new IngredientWorker(dal);
            // The insert runs between opening and committing the transaction. If worker.Create
            // throws, the commit line is never reached and the exception leaves the action.
            await dal.Dal.OpenTransactionAsync();
            IngredientInfo result = await worker.Create(data);
            await dal.Dal.CommitTransactionAsync();
            // Returns the object produced by the worker rather than the posted data instance.
            return result;
        }

        /// <summary>
        /// Delete a ingredient in database
        /// </summary>
        /// <param name="id">Ingredient identifier</param>
        [HttpDelete]
        [Route("ingredient/{id}/")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status500InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete(string id)
        {
            await dal.Dal.OpenTransactionAsync();

            IngredientWorker worker = new IngredientWorker(dal);
            // The route value becomes the key's Code. For example, a DELETE to ingredient/ABC/
            // asks the worker to delete the ingredient whose Code is "ABC".
            IngredientKey key = new IngredientKey { Code = id };
            await worker.Delete(key);
            // Reached only if worker.Delete completes without throwing.
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Get the masterdata of the ingredient
        /// </summary>
        /// <param name="id">Ingredient identifier</param>
        /// <returns>Data of the ingredient</returns>
        [HttpGet]
        [Route("ingredient/{id}/")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status500InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IngredientInfo> Get(string id)
        {
            // On this read path no transaction is opened. The lookup uses the same Code-only key
            // shape as Delete and Update.
            IngredientWorker worker = new IngredientWorker(dal);
            IngredientKey key = new IngredientKey { Code = id };
            return await worker.GetByCode(key);
        }

        /// <summary>
        /// Get all ingredients that are known in database
        /// </summary>
        /// <returns>Ingredients collection</returns>
        [HttpGet]
        [Route("ingredient/")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status500InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<IngredientInfo>> GetAll()
        {
            IngredientWorker worker = new IngredientWorker(dal);
            // Returns the worker's list as it is, with no filtering or paging applied in this
            // action.
            return await worker.GetAll();
        }

        /// <summary>
        /// Update a ingredient in database
        /// </summary>
        /// <param name="id">Ingredient identifier</param>
        /// <param name="data">Data to update</param>
        /// <returns>Ingredient after update</returns>
        [HttpPut]
        [Route("ingredient/{id}/")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(StatusCodes.Status403Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status500InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IngredientInfo> Update(string id, IngredientInfo data)
        {
            IngredientWorker worker = new IngredientWorker(dal);
            await dal.Dal.OpenTransactionAsync();
            // The route segment id supplies the key, which is passed to the worker alongside the
            // request-body data.
            IngredientKey key = new IngredientKey { Code = id };
            IngredientInfo ingredient = await worker.Update(key, data);
            // Commits only after worker.Update has completed, then returns the worker's result to
            // the caller.
            await dal.Dal.CommitTransactionAsync();
            return ingredient;
        }

        #endregion Methods
    }
}
