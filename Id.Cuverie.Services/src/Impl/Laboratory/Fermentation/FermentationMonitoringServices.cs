/*
 * Exposes fermentation monitoring over HTTP in three ways: submitting a post model that the worker
 * creates or updates, deleting a sample or a batch by number, and reading monitoring data from
 * either a posted criteria model or route and query values. Each write goes through a
 * FermentationMonitoringWorker placed between opening and committing a transaction on the shared
 * data access object. Reads go through a FermentationMonitoringReader with no transaction. Both
 * read endpoints end in the same reader Find call, so they give the same result type for the same
 * criteria.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Laboratory.Fermentation;
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Cuverie.Services.Laboratory.Fermentation;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Laboratory.Fermentation;

[ApiController]
[Route("FermentationMonitoringServices")]
[ApiExplorerSettings(GroupName = "Laboratory")]
public class FermentationMonitoringServices: ControllerBase, IFermentationMonitoringServices
{
	/// <summary>
	/// The injected data access object; each worker and reader created in this class receives this
	/// same instance.
	/// </summary>
	public readonly IDalCuverie dal;

	#region Ctor

	public FermentationMonitoringServices(
		IDalCuverie dal)
	{
		this.dal = dal;
	}

	#endregion

	#region Post

	/// <summary>
	/// The transaction is opened before CreateUpdate so that everything the worker writes is
	/// committed together at the end; an exception from the worker skips the commit.
	/// </summary>
	[HttpPost]
	[Route("submit/")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If some data / treatment are forbidden", typeof(BusinessError))]
	[SwaggerResponse(405, "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task Submit(FermentationMonitoringPostInfo model)
	{
		// Open transaction
		await dal.Dal.OpenTransactionAsync();

		// Create update
		await new FermentationMonitoringWorker(dal).CreateUpdate(model);

		// Commit transaction
		await dal.Dal.CommitTransactionAsync();
	}

	#endregion Post

	#region Delete

	/// <summary>
	/// Delete sample
	/// </summary>
	[HttpDelete]
	[Route("echantillon/{echantillon}")]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If some data / treatment are forbidden", typeof(BusinessError))]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task DeleteSample([FromRoute(Name = "echantillon")] string sampleNumber)
	{
		// Open transaction
		await dal.Dal.OpenTransactionAsync();

		// Delete sample on laboratoire
		await new FermentationMonitoringWorker(dal).DeleteSample(sampleNumber);

		// Commit transaction
		await dal.Dal.CommitTransactionAsync();
	}

	/// <summary>
	/// Delete batch
	/// </summary>
	[HttpDelete]
	[Route("lot/{lot}")]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If some data / treatment are forbidden", typeof(BusinessError))]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task DeleteBatch([FromRoute(Name = "lot")] string batchNumber)
	{
		// Open transaction
		await dal.Dal.OpenTransactionAsync();

		// Delete batch on laboratoire
		await new FermentationMonitoringWorker(dal).DeleteBatch(batchNumber);

		// Commit transaction
		await dal.Dal.CommitTransactionAsync();
	}

	#endregion

	#region Find and GetAll

	/// <summary>
	/// Find fermentation monitoring
	/// </summary>
	[HttpPost]
	[Route("find")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(403, "If some data / treatment are forbidden", typeof(BusinessError))]
	public async Task<FermentationMonitoringGetInfo?> Find(FindFermentationMonitoringModel model)
	{
		return await new FermentationMonitoringReader(dal).Find(model);
	}

	/// <summary>
	/// Gets all fermentation monitoring
	/// </summary>
	[HttpGet]
	[Route("{type}/{date}")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(403, "If some data / treatment are forbidden", typeof(BusinessError))]
	public async Task<FermentationMonitoringGetInfo?> GetAll(FermentationMonitoringType type, DateOnly date, [FromQuery] string? site = null, [FromQuery] string? lieu = null, [FromQuery] IList<string>? cuve = null)
	{
		// Maps the route and query values onto the same model that Find accepts, so this GET does
		// the same work as posting that model. Site, lieu and cuve are optional and stay null when
		// omitted. Example: a query with cuve=A&cuve=B and no site gives Tanks holding A and B,
		// with Site and Location null.
		FindFermentationMonitoringModel criteria = new FindFermentationMonitoringModel()
		{
			FermentationType = type,
			MonitoringDate = date,
			Site = site,
			Location = lieu,
			Tanks = cuve
		};
		return await new FermentationMonitoringReader(dal).Find(criteria);
	}

	#endregion
}
