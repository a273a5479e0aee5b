/*
 * Serves HTTP endpoints that read, list, search, create, replace, delete and patch lines of an
 * oenological product inventory, each line addressed by an inventory number (headerId) and a line
 * number (id). Every action builds a new OenologicalProductInventoryDetailInfoWorker over the
 * injected dal and hands the work to it. Reads call the worker directly. Writes open a transaction
 * on dal.Dal, call the worker, then commit, so a worker exception leaves the commit line
 * unreached. Find turns its filter into FindOptions criteria through CreateFindOptions.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Oenology.Stock;
using Id.Cuverie.Model;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Cuverie.Services.OenologicalProduct;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;

using System.Net;

namespace Id.Cuverie.Services.Impl.OenologicalProduct
{
    /// <summary>
    /// Every action route below is appended to this prefix. For example, GET
    /// OenologicalInventoryServices/oenologicalInventory/INV1/detail/3/ reaches Get with headerId
    /// "INV1" and id "3".
    /// </summary>
    [ApiController]
    [Route("OenologicalInventoryServices")]
    [ApiExplorerSettings(GroupName = "OenologicalInventory")]
    public class OenologicalInventoryDetailsServices : ControllerBase, IOenologicalInventoryDetailsServices
    {
        #region Constructor & Services Implementation

        #region Db Model Context

        /// <summary>
        /// The single data access object behind every worker this controller creates. Its Dal
        /// member also carries the transaction calls, so workers and transactions go through the
        /// same object.
        /// </summary>
        private IDalCuverie dal;

        #endregion

        #region Constructor

        /// <summary>
        /// The data access object comes from dependency injection and is stored unchanged. No other
        /// member of this class assigns it.
        /// </summary>
        public OenologicalInventoryDetailsServices(IDalCuverie dal)
        {
            this.dal = dal;
        }
        #endregion

        #region Method Services
        [HttpGet]
        [Route("oenologicalInventory/{headerId}/detail/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<OenologicalProductInventoryDetailInfo?> Get(string headerId, string id)
        {
            // Unlike Update, Delete and Patch, this route binds id as a string and parses it with
            // Convert.ToInt32. A non-numeric id such as "abc" throws FormatException before the
            // worker runs, and "0012" parses to 12.
            return await new OenologicalProductInventoryDetailInfoWorker(dal).GetByCode(new OenologicalProductInventoryDetailKey() { InventoryNumber = headerId, LineNumber = Convert.ToInt32(id) });
        }

        [HttpGet]
        [Route("oenologicalInventory/{headerId}/detail/")]
        [SwaggerResponse(200)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<OenologicalProductInventoryDetailInfo>> GetAll(string headerId)
        {
            // The only criterion is equality on NUMINV_PE with the route's headerId, so the result
            // is the lines of that one inventory.
            var criteria = new FindOptions();
            criteria.AddCriterion(Criteria.Equals(InvstkpoFields.NUMINV_PE, headerId));
            // ActiveProducts is not set on this worker, unlike in Find, so it keeps whatever
            // default the worker gives it.
            return await new OenologicalProductInventoryDetailInfoWorker(dal).GetAll(criteria);
        }

        [HttpPost]
        [Route("oenologicalInventory/detail/find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<OenologicalProductInventoryDetailInfo>> Find([FromBody] OenologicalProductInventoryDetailFilterModel filter)
        {
            // ActiveProducts is handed to the worker as a property, not added as a query
            // criterion. Because it is read from filter.Filter here, both the body and its Filter
            // must be non-null before CreateFindOptions is reached.
            var dr = new OenologicalProductInventoryDetailInfoWorker(dal) { ActiveProducts = filter.Filter.ActiveProducts };

            var criteria = CreateFindOptions(filter.Filter);

            return await dr.GetAll(criteria);
        }

        /// <summary>
        /// Adds one equality criterion for each filter field that is not null and skips the rest,
        /// so a null filter or an all-null filter gives FindOptions with no criteria. For example,
        /// InventoryNumber "INV1" and Site "S1" with Location and Valid null give two criteria, on
        /// NUMINV_PE and CODSIT_SE.
        /// </summary>
        private FindOptions CreateFindOptions(OenologicalProductInventoryDetailFilter filter)
        {
            var criteria = new FindOptions();

            if (filter?.InventoryNumber != null)
            {
                criteria.AddCriterion(Criteria.Equals(InvstkpoFields.NUMINV_PE, filter.InventoryNumber));
            }

            if (filter?.Site != null)
            {
                criteria.AddCriterion(Criteria.Equals(InvstkpoFields.CODSIT_SE, filter.Site));
            }

            if (filter?.Location != null)
            {
                criteria.AddCriterion(Criteria.Equals(InvstkpoFields.CODLIE_LI, filter.Location));
            }

            if (filter != null && filter.Valid != null)
            {
                // Valid is a nullable flag, and it is passed through MappingTools.BoolToString so
                // the value compared against VALIDE_IV is a string rather than a bool.
                criteria.AddCriterion(Criteria.Equals(InvstkpoFields.VALIDE_IV, MappingTools.BoolToString(filter.Valid)));
            }

            return criteria;
        }

        [HttpPost]
        [Route("oenologicalInventory/{headerId}/detail/")]
        [SwaggerResponse(200)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<OenologicalProductInventoryDetailInfo> Create(string headerId, [FromBody] OenologicalProductInventoryDetailInfo oenologicalProductInventoryDetail)
        {
            var worker = new OenologicalProductInventoryDetailInfoWorker(dal);

            // The transaction is opened before the line is written. Commit only runs after
            // worker.Create returns.
            await dal.Dal.OpenTransactionAsync();

            // The route's headerId overwrites any InventoryNumber sent in the body, so the URL
            // decides which inventory the new line belongs to. LineNumber is left as the body sent
            // it.
            oenologicalProductInventoryDetail.InventoryNumber = headerId;

            var ret = await worker.Create(oenologicalProductInventoryDetail);

            await dal.Dal.CommitTransactionAsync();

            return ret;
        }

        [HttpPut]
        [Route("oenologicalInventory/{headerId}/detail/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<OenologicalProductInventoryDetailInfo> Update(string headerId, int id, [FromBody] OenologicalProductInventoryDetailInfo oenologicalProductInventoryDetail)
        {
            var worker = new OenologicalProductInventoryDetailInfoWorker(dal);

            await dal.Dal.OpenTransactionAsync();

            oenologicalProductInventoryDetail.InventoryNumber = headerId;
            // The entity's LineNumber is a string padded to at least four digits: id 7 becomes
            // "0007" and 12345 stays "12345". Together with the line above, this makes route
            // values win over whatever the body carried.
            oenologicalProductInventoryDetail.LineNumber = id.ToString("0000");

            // The key uses the integer id, while the body carries the padded string form of the
            // same number, so the worker receives the line number in both shapes.
            var ret = await worker.Update(new OenologicalProductInventoryDetailKey() { InventoryNumber = headerId, LineNumber = id }, oenologicalProductInventoryDetail);

            await dal.Dal.CommitTransactionAsync();

            return ret;
        }

        [HttpDelete]
        [Route("oenologicalInventory/{headerId}/detail/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete(string headerId, int id)
        {
            // Here the transaction is opened before the worker is built. The method returns no
            // body, only completion once the commit has run.
            await dal.Dal.OpenTransactionAsync();

            var worker = new OenologicalProductInventoryDetailInfoWorker(dal);

            // The key is built from route values alone. The worker looks up the line to remove by
            // InventoryNumber and integer LineNumber.
            await worker.Delete(new OenologicalProductInventoryDetailKey() { InventoryNumber = headerId, LineNumber = id });

            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPatch]
        [Route("oenologicalInventory/{headerId}/detail/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse((int)HttpStatusCode.BadRequest, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.Forbidden, "Access to this option is not authorized")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.InternalServerError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<OenologicalProductInventoryDetailInfo> Patch(string headerId, int id, [FromBody] SystemTextJsonPatch.JsonPatchDocument<OenologicalProductInventoryDetailInfo> oenologicalProductInventoryDetail)
        {
            var worker = new OenologicalProductInventoryDetailInfoWorker(dal);

            await dal.Dal.OpenTransactionAsync();

            // The patch document goes to the worker unchanged, together with the key. Unlike
            // Update, no inventory or line number is written here, so the route selects the line
            // and the operations in the document decide every change.
            var ret = await worker.Patch(new OenologicalProductInventoryDetailKey() { InventoryNumber = headerId, LineNumber = id }, oenologicalProductInventoryDetail);

            await dal.Dal.CommitTransactionAsync();

            return ret;
        }
        #endregion
        #endregion
    }
}
