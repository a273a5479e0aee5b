/*
 * Exposes quality criteria over HTTP: read one by code, read all, create, update and delete. Each
 * action builds a fresh QualityCriterionWorker over the injected data-access object and hands the
 * work to it. Create, update and delete open a transaction on dal.Dal before calling the worker
 * and commit it after the call returns. If the worker throws, the commit is not reached. The two
 * reads run without opening a transaction.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Services.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Impl.Base;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Base;

/// <summary>
/// Routes resolve to QualityCriterionServices for the list and create actions, and to
/// QualityCriterionServices/{code} for the single read, update and delete actions. They are grouped
/// as "Base" in the API explorer.
/// </summary>
[ApiController]
[Route("QualityCriterionServices")]
[ApiExplorerSettings(GroupName="Base")]
public class  QualityCriterionServices : ControllerBase, IQualityCriterionServices  {


		/// <summary>
		/// This is the injected data-access wrapper. Its Dal carries the transaction that the write
		/// actions open and commit.
		/// </summary>
		private IDalCuverie dal;

		public  QualityCriterionServices(IDalCuverie dal)
		{
			this.dal=dal;
		}

        /// <param name="code">code is the code of the quality criterion</param>
        /// <param name="withDetails">set flag for detail usage</param>
		[HttpGet]
		[Route("{code}")]
		[SwaggerResponse(200)]
		[SwaggerResponse(404,"Entity does not exist with given code")]
        [SwaggerResponse(405,"Api key or user token is invalid / expired")]
        [SwaggerResponse(501,"Error happened in request treatment",typeof(BusinessError))]
		public async Task<Id.Cuverie.Model.Criterion.QualityCriterionInfo> Get(string code,[FromQuery(Name="details")] bool withDetails = true)
		{
			var worker = new Id.Cuverie.Info.Business.Criterion.QualityCriterionWorker(dal);
			// The details query parameter defaults to true, so the details are loaded unless the
			// caller sends details=false.
			worker.WithDetails=withDetails;
			// Only the code is set on the key. It comes straight from the route segment.
			var key = new Id.Cuverie.Info.Business.Criterion.QualityCriterionKey() { Code = code };
			return await worker.GetByCode(key);
		}

        /// <param name="withDetails">set flag for detail usage</param>
		[HttpGet]
		[Route("")]
		[SwaggerResponse(200)]
        [SwaggerResponse(405,"Api key or user token is invalid / expired")]
        [SwaggerResponse(501,"Error happened in request treatment",typeof(BusinessError))]
		public async Task<IList<Id.Cuverie.Model.Criterion.QualityCriterionInfo>> GetAll([FromQuery(Name="details")] bool withDetails = true)
		{
			var worker = new Id.Cuverie.Info.Business.Criterion.QualityCriterionWorker(dal);
			// The same details flag applies to every criterion in the list.
			worker.WithDetails=withDetails;
			return await worker.GetAll(null);
		}

		[HttpPost]
		[Route("")]
		[SwaggerResponse(200)]
		[SwaggerResponse(400,"Provided data are invalid",typeof(BusinessError))]
        [SwaggerResponse(403,"Access to this option is not authorized")]
        [SwaggerResponse(405,"Api key or user token is invalid / expired")]
        [SwaggerResponse(501,"Error happened in request treatment",typeof(BusinessError))]
		public async Task<Id.Cuverie.Model.Criterion.QualityCriterionInfo> Create(Id.Cuverie.Model.Criterion.QualityCriterionInfo critere)
		{
			// The transaction must be open before the worker runs so that the insert happens
			// inside it. The commit comes only after Create succeeds.
			await dal.Dal.OpenTransactionAsync();
			var result = await new Id.Cuverie.Info.Business.Criterion.QualityCriterionWorker(dal).Create(critere);
			await dal.Dal.CommitTransactionAsync();
			// The created criterion is returned only after the commit has succeeded.
			return result;
		}

        /// <param name="code">code is the code of the quality criterion</param>
		[HttpPut]
		[Route("{code}/")]
		[SwaggerResponse(200)]
		[SwaggerResponse(400,"Provided data are invalid",typeof(BusinessError))]
        [SwaggerResponse(403,"Access to this option is not authorized")]
		[SwaggerResponse(404,"Entity does not exist with given code")]
        [SwaggerResponse(405,"Api key or user token is invalid / expired")]
        [SwaggerResponse(501,"Error happened in request treatment",typeof(BusinessError))]
		public async Task Update(string code,Id.Cuverie.Model.Criterion.QualityCriterionInfo critere)
		{
			// The record is identified by the code in the route, while critere carries the new
			// values. This action does not compare the two codes.
			await dal.Dal.OpenTransactionAsync();
			var worker = new Id.Cuverie.Info.Business.Criterion.QualityCriterionWorker(dal);
			var key = new Id.Cuverie.Info.Business.Criterion.QualityCriterionKey() { Code = code };
			// Update runs between open and commit. An exception skips the commit and propagates to
			// the caller.
			await worker.Update(key,critere);
			await dal.Dal.CommitTransactionAsync();
		}


        /// <param name="code">code is the code of the quality criterion</param>
		[HttpDelete]
		[Route("{code}/")]
		[SwaggerResponse(200)]
		[SwaggerResponse(400,"Data cannot be deleted",typeof(BusinessError))]
        [SwaggerResponse(403,"Access to this option is not authorized")]
		[SwaggerResponse(404,"Entity does not exist with given code")]
        [SwaggerResponse(405,"Api key or user token is invalid / expired")]
        [SwaggerResponse(501,"Error happened in request treatment",typeof(BusinessError))]
		public async Task Delete(string code)
		{
			await dal.Dal.OpenTransactionAsync();
			var worker = new Id.Cuverie.Info.Business.Criterion.QualityCriterionWorker(dal);
			var key = new Id.Cuverie.Info.Business.Criterion.QualityCriterionKey() { Code = code };
			// Delete runs inside the same open-then-commit sequence as Update.
			await worker.Delete(key);
			await dal.Dal.CommitTransactionAsync();
		} 
}
