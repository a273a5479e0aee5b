/*
 * Exposes laboratory samples as an HTTP API in which every action builds a fresh
 * LaboratorySampleWorker over the injected data access object and, where a sample is addressed,
 * passes it a LaboratorySampleKey made from the route id. Reads run without a transaction. Each
 * write action opens a transaction on dal.Dal, calls the worker, then commits. Each matching
 * validation route calls the worker's Validate method inside a transaction that is then rolled
 * back, so the checks run against the database but nothing is kept. Find first turns a filter
 * model into FindOptions criteria and then hands them to the worker's GetAll.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Security.Base;
using Id.Service.Base;
using Id.Cuverie.Info.Business.Sample;
using Id.Common.Mapping;
using Id.Cuverie.Services.Sample;
using Id.Cuverie.Model.Sample;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Services.Impl.Sample
{
    /// <summary>
    /// Routes sit under LaboratorySampleServices, and each write route has a validation twin on the
    /// same verb: POST validation for creation, and {id}/validation for PUT, PATCH and DELETE.
    /// </summary>
    [ApiController]
    [Route("LaboratorySampleServices")]
    [ApiExplorerSettings(GroupName = "Samples")]
    public class LaboratorySampleServices : ControllerBase, ILaboratorySampleServices
    {
        /// <summary>
        /// Every worker this controller creates shares this one object, and its Dal member carries
        /// the transaction that the write and validation actions open and close.
        /// </summary>
        private readonly IDalCuverie dal;

        public LaboratorySampleServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        #region GET
        /// <summary>
        /// Looks up one sample by the number given in the route. The details flag defaults to true,
        /// so a caller must send details=false to ask the worker for the form without details; the
        /// 404 shown here is only declared for Swagger, and the result is whatever GetByCode
        /// returns.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<SampleInfo> Get([FromRoute(Name = "id")] string sampleNumber, [FromQuery(Name = "details")] bool withDetails = true)
        {
            var service = new LaboratorySampleWorker(dal);
            service.WithDetails = withDetails;
            var key = new LaboratorySampleKey() { Identifier = sampleNumber };
            return await service.GetByCode(key);
        }

        /// <summary>
        /// Takes the same details flag as Get, but calls GetAll with no options, whereas Find
        /// passes filter criteria.
        /// </summary>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<SampleInfo>> GetAll([FromQuery(Name = "details")] bool withDetails = true)
        {
            var service = new LaboratorySampleWorker(dal)
            {
                WithDetails = withDetails
            };
            return await service.GetAll();
        }

        /// <summary>
        /// Uses POST so the filter can travel in the request body. A null body, null Options or
        /// null Filter still works: details falls back to true, and CreateFindOptions(null) returns
        /// null, so GetAll receives null options.
        /// </summary>
        [HttpPost]
        [Route("find")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<SampleInfo>> Find(LaboratorySampleFindOptionsModel options)
        {
            var service = new LaboratorySampleWorker(dal)
            {
                WithDetails = options?.Options?.WithDetails ?? true
            };
            return await service.GetAll(CreateFindOptions(options?.Filter));
        }

        /// <summary>
        /// Adds one criterion for each filter field that is filled in, so a filter with no fields
        /// set yields an empty FindOptions rather than null.
        /// </summary>
        private FindOptions CreateFindOptions(LaboratorySampleFilterModel filter)
        {
            if (filter == null)
                return null;

            FindOptions findOptions = new FindOptions();
            // Filter on tanks
            if (filter?.Tanks?.Count > 0)
            {
                // Matches tanks by membership, so tanks [A, B] become CODCUV_CU in (A, B); an
                // empty list adds nothing, rather than adding an In over no values.
                findOptions.AddCriterion(Criteria.In(AnaecheFields.CODCUV_CU, filter.Tanks));
            }
            // Filter on sample number
            if (!string.IsNullOrEmpty(filter?.SampleCode))
            {
                // The single sample code is passed to Criteria.In, so NUMECH_AE is matched against
                // one value; an empty string is skipped, just as null is.
                findOptions.AddCriterion(Criteria.In(AnaecheFields.NUMECH_AE, filter.SampleCode));
            }

            // Both bounds are inclusive and compare DATCRE_AE with the date text from
            // ToDateString, and either bound may be given alone. Setting start and end to the same
            // date keeps only rows whose DATCRE_AE equals that rendered value.
            if (filter?.StartDate != null)
            {
                findOptions.AddCriterion(Criteria.GreaterOrEquals(
                    AnaecheFields.DATCRE_AE, filter.StartDate.ToDateString()));
            }
            if (filter?.EndDate != null)
            {
                findOptions.AddCriterion(Criteria.LessOrEquals(
                    AnaecheFields.DATCRE_AE, filter.EndDate.ToDateString()));
            }

            return findOptions;
        }
        #endregion

        #region POST (creation)
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<SampleInfo> Create(SampleInfo sample)
        {
            // The transaction is opened before the worker runs, so everything Create writes goes
            // into it; the commit comes only after Create returns.
            await dal.Dal.OpenTransactionAsync();
            var result = await new LaboratorySampleWorker(dal).Create(sample);
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        [HttpPost]
        [Route("validation")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ValidateCreate(SampleInfo sample)
        {
            // Runs the creation checks inside a transaction and then rolls it back, so any rows
            // the worker touched while validating are discarded; nothing is returned to the
            // caller.
            await dal.Dal.OpenTransactionAsync();
            await new LaboratorySampleWorker(dal).ValidateCreate(sample);
            await dal.Dal.RollbackTransactionAsync();
        }
        #endregion

        #region PUT (edition)
        [HttpPut]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update([FromRoute(Name = "id")] string sampleNumber, SampleInfo sample)
        {
            // The route id becomes the key, and this method does not compare it with any
            // identifier inside the body.
            await dal.Dal.OpenTransactionAsync();
            var service = new LaboratorySampleWorker(dal);
            var key = new LaboratorySampleKey() { Identifier = sampleNumber };
            await service.Update(key, sample);
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPut]
        [Route("{id}/validation")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ValidateUpdate([FromRoute(Name = "id")] string sampleNumber, SampleInfo sample)
        {
            await dal.Dal.OpenTransactionAsync();
            var service = new LaboratorySampleWorker(dal);

            var key = new LaboratorySampleKey() { Identifier = sampleNumber };
            await service.ValidateUpdate(key, sample);
            // Rolled back as in ValidateCreate, so the update is only tried and never kept.
            await dal.Dal.RollbackTransactionAsync();
        }
        #endregion

        #region PATCH (edition partielle)
        [HttpPatch]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Patch([FromRoute(Name = "id")] string sampleNumber, SamplePatchInfo patch)
        {
            // Applies a partial change described by SamplePatchInfo and commits it in the same
            // order as Update.
            await dal.Dal.OpenTransactionAsync();
            LaboratorySampleWorker service = new LaboratorySampleWorker(dal);

            var key = new LaboratorySampleKey() { Identifier = sampleNumber };
            await service.PatchSample(key, patch);
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPatch]
        [Route("{id}/validation")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ValidatePatch([FromRoute(Name = "id")] string sampleNumber, SamplePatchInfo patch)
        {
            await dal.Dal.OpenTransactionAsync();
            LaboratorySampleWorker service = new LaboratorySampleWorker(dal);

            var key = new LaboratorySampleKey() { Identifier = sampleNumber };
            await service.ValidatePatchSample(key, patch);
            await dal.Dal.RollbackTransactionAsync();
        }
        #endregion

        #region DELETE
        [HttpDelete]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete([FromRoute(Name = "id")] string sampleNumber)
        {
            // Delete follows the same order of open, work and commit; ValidateDelete below mirrors
            // it and ends with a rollback instead.
            await dal.Dal.OpenTransactionAsync();
            var service = new LaboratorySampleWorker(dal);
            var key = new LaboratorySampleKey() { Identifier = sampleNumber };
            await service.Delete(key);
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpDelete]
        [Route("{id}/validation")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(500, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ValidateDelete([FromRoute(Name = "id")] string sampleNumber)
        {
            await dal.Dal.OpenTransactionAsync();
            var service = new LaboratorySampleWorker(dal);

            var key = new LaboratorySampleKey() { Identifier = sampleNumber };
            await service.ValidateDelete(key);
            await dal.Dal.RollbackTransactionAsync();
        }
        #endregion
    }
}
