/*
 * Serves product reads and writes over HTTP under the ProductServices route, building a new
 * ProductWorker on the injected dal in each action. Besides lookup by code and a full listing,
 * Find turns a ProductFilterModel into FindOptions through CreateFindOptions and passes them to
 * the worker's GetAll overload. CreateFindOptions adds one criterion for each filter field that is
 * set. Create, Update and Delete each place their worker call between OpenTransactionAsync and
 * CommitTransactionAsync on dal.Dal, while the reads and Find open no transaction.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Services.Product;
using BriroDor.Base.Transaction;
using Id.Service.Base;
using Id.Service.Base.Workers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Query.Criteria;
using Id.Common.Query;
using Id.Common.Mapping;

namespace Id.Cuverie.Services.Impl.Product
{
    [ApiController]
    [Route("ProductServices")]
    [ApiExplorerSettings(GroupName = "Products")]
    public class ProductServices : ControllerBase, IProductServices
    {
        #region Properties 

        /// <summary>
        /// Data access object received by constructor injection. It is shared by every worker
        /// created here and provides Dal for transaction control.
        /// </summary>
        private IDalCuverie dal;

        #endregion Properties

        #region Constructors

        public ProductServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// POST lets the filter travel in the request body. The product/find/ template differs from
        /// product/, so this action does not clash with Create.
        /// </summary>
        [HttpPost]
        [Route("product/find/")]
        public async Task<IList<ProductInfo>> Find(ProductFilterModel filter)
        {
            ProductWorker worker = new ProductWorker(dal);
            // Only the inner Filter of the posted model is turned into options.
            FindOptions options = CreateFindOptions(filter.Filter);
            return await worker.GetAll(options);
        }

        /// <summary>
        /// Create the find options associated with given filter
        /// </summary>
        /// <param name="filter">Filter of caller</param>
        /// <returns>Find options to be processed</returns>
        private FindOptions CreateFindOptions(ProductFilter filter)
        {
            // Starts with no criteria, and each block below adds at most one. A filter with
            // nothing set therefore yields options with no criteria.
            FindOptions options = new FindOptions();

            // Active is nullable, and null leaves PACTIF_PR unfiltered. True or false adds an
            // equality criterion, with MappingTools.BoolToString converting the flag to the string
            // value that is compared.
            if (filter.Active.HasValue)
                options.AddCriterion(Criteria.Equals("PACTIF_PR", MappingTools.BoolToString(filter.Active.Value)));

            // A null or empty list is skipped, so an In criterion is never built with zero values.
            // For codes ["A","B"], the criterion matches CODPRO_PR against those two codes.
            if (filter.ProductCodes != null && filter.ProductCodes.Count > 0)
                options.AddCriterion(Criteria.In("CODPRO_PR", filter.ProductCodes));

            // Annee is compared as a string, and a null or empty value leaves ANNEEP_PR
            // unfiltered.
            if (!string.IsNullOrEmpty(filter.Annee))
                options.AddCriterion(Criteria.Equals("ANNEEP_PR", filter.Annee));

            // For example, with Active = true, ProductCodes = ["A","B"] and Annee = null, the
            // options hold two criteria, the PACTIF_PR equality first and the CODPRO_PR membership
            // second.
            return options;
        }

        /// <summary>
        /// Get the masterdata of the product
        /// </summary>
        /// <param name="id">Product identifier</param>
        /// <returns>Data of the product</returns>
        [HttpGet]
        [Route("product/{id}/")]
        public async Task<ProductInfo> Get(string id)
        {
            ProductWorker worker = new ProductWorker(dal);
            // The route segment becomes the key's Code, and the lookup runs without a transaction.
            ProductKey key = new ProductKey() { Code = id };
            return await worker.GetByCode(key);
        }

        /// <summary>
        /// Get all products that are known in database
        /// </summary>
        /// <returns>Products collection</returns>
        [HttpGet]
        [Route("product/")]
        public async Task<IList<ProductInfo>> GetAll()
        {
            ProductWorker worker = new ProductWorker(dal);
            // Calls the GetAll overload that takes no options, unlike Find.
            return await worker.GetAll();
        }

        /// <summary>
        /// Create a product in database
        /// </summary>
        /// <param name="data">Product to create</param>
        /// <returns>Created product</returns>
        /// <response code="501">Error happened in request treatment</response>   
        [HttpPost]
        [Route("product/")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<ProductInfo> Create(ProductInfo data)
        {
            ProductWorker worker = new ProductWorker(dal);
            await dal.Dal.OpenTransactionAsync();
            // The worker call sits between opening and committing the transaction. If it throws,
            // the commit is never reached.
            ProductInfo result = await worker.Create(data);
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        /// <summary>
        /// Update a product in database
        /// </summary>
        /// <param name="code">Product code</param>
        /// <param name="data">Data to update</param>
        /// <response code="501">Error happened in request treatment</response>   
        [HttpPut]
        [Route("product/{code}")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update(string code, ProductInfo data)
        {
            ProductWorker worker = new ProductWorker(dal);
            await dal.Dal.OpenTransactionAsync();
            // The route segment code builds the key. The action returns no data, so the caller
            // learns only whether the request succeeded or failed.
            await worker.Update(new ProductKey { Code = code }, data);
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Delete a product in database
        /// </summary>
        /// <param name="code">product code</param>
        /// <response code="501">Error happened in request treatment</response>   
        [HttpDelete]
        [Route("product/{code}")]
        [SwaggerResponse(StatusCodes.Status200OK)]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Entity does not exist with given code")]
        [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete(string code)
        {
            ProductWorker worker = new ProductWorker(dal);
            await dal.Dal.OpenTransactionAsync();
            // The delete runs between opening and committing the transaction, and the commit is
            // reached only if worker.Delete completes without throwing.
            await worker.Delete(new ProductKey { Code = code });
            await dal.Dal.CommitTransactionAsync();
        }

        #endregion Methods
    }
}
