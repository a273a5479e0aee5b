/*
 * Exposes a single PATCH endpoint that updates one chaptalization movement, named by its movement
 * number in the route, from a patch model. The handler runs the update worker between opening and
 * committing a transaction on the shared data access object, so the worker's writes are committed
 * only after it has finished.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Laboratory.Chaptalization;
using Id.Cuverie.Model.Laboratory.Chaptalization;
using Id.Cuverie.Services.Laboratory.Chaptalization;
using Id.Service.Base;

using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Laboratory.Chaptalization;

[ApiController]
[Route("ChaptalizationServices")]
[ApiExplorerSettings(GroupName = "Laboratory")]
public class ChaptalizationServices : ControllerBase, IChaptalizationServices
{
	#region Ctor

	private readonly IDalCuverie dal;

	public ChaptalizationServices(
		IDalCuverie dal)
	{
		this.dal = dal;
	}

	#endregion

	#region Patch

	/// <summary>
	/// Update chaptalization movement detail
	/// </summary>

	[HttpPatch]
	[Route("mouvement/{movementNumber}/")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(405, "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]

	public async Task PatchDetail(string movementNumber, ChaptalizationPatchModel chaptalizationPatchModel)
	{
		// The transaction must be open before the worker runs so that the commit below covers
		// every write it makes; if the worker throws, the commit line is never reached.
		await dal.Dal.OpenTransactionAsync();

		await new ChaptalizationUpdateWorker(dal).Update(movementNumber, chaptalizationPatchModel);

		await dal.Dal.CommitTransactionAsync();
	}
	#endregion Patch

}
