/*
 * Exposes vehicles over HTTP under the VehiculeServices route. Every request is handed to a
 * VehicleWorker built fresh from the two injected data-access objects. GetAll can leave out
 * inactive vehicles through a criterion, and Get looks one up by code. Each write wraps a single
 * worker call between opening and committing a transaction on dal.Dal, so the commit is reached
 * only if that call does not throw.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Services sur les Véhicules
    /// </summary>
    [ApiController]
    [Route("VehiculeServices")]
    [ApiExplorerSettings(GroupName = EndPoints.Base)]
	public class VehicleServices : ControllerBase, IVehicleServices
	{
		#region constructors

		/// <summary>
		/// Both data-access objects come from the constructor. They are passed to each new worker,
		/// and dal.Dal also carries the transactions of the write actions.
		/// </summary>
		private IDalApports dal;
		private IDalBase dalBase;

		public VehicleServices(IDalApports dal, IDalBase dalBase)
		{
			this.dal = dal;
			this.dalBase = dalBase;
		}

		#endregion

		#region read

		/// <see cref="IVehicleServices.GetAll(bool)" />
		[HttpGet]
		[Route("")]
		[SwaggerResponse(200)]
		[SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
		[SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
		public async Task<IList<VehicleInfo>> GetAll(bool withInactive = true)
		{
            // A new worker is built per request, so no worker state is shared between calls.
            VehicleWorker worker = new VehicleWorker(dal, dalBase);

			FindOptions options = new FindOptions();
			// withInactive defaults to true, so a plain call returns every vehicle. Only false
			// adds the criterion ACTIVE_XX equals true, which keeps just the active ones.
			if(!withInactive)
			{
				options.AddCriterion(Criteria.Equals(PvehicuFields.ACTIVE_XX, true));
			}

			return await worker.GetAll(options);
		}

		/// <see cref="IVehicleServices.Get(string)" />
		[HttpGet]
		[Route("{id}")]
		[SwaggerResponse(200)]
		[SwaggerResponse(Responses.NotFound, Messages.NotFound)]
		[SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
		[SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
		public async Task<VehicleInfo?> Get(string id)
		{
			VehicleWorker worker = new VehicleWorker(dal, dalBase);
			// The route segment becomes the key's Code unchanged; the nullable result is whatever
			// GetByCode yields for it.
			VehicleKey key = new VehicleKey() { Code = id };
			return await worker.GetByCode(key);
		}

		#endregion

		#region write

		/// <see cref="IVehicleServices.Create(VehicleInfo)" />
		[HttpPost]
		[Route("")]
		[SwaggerResponse(200)]
		[SwaggerResponse(Responses.BadRequest, Messages.BadRequest, typeof(BusinessError))]
		[SwaggerResponse(Responses.Forbidden, Messages.Forbidden)]
		[SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
		[SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
		public async Task<VehicleInfo> Create(VehicleInfo vehicule)
		{
			// The transaction is opened before the worker runs so the whole Create happens inside
			// it. If Create throws, the commit is never reached.
			await dal.Dal.OpenTransactionAsync();
			VehicleInfo result = await new VehicleWorker(dal, dalBase).Create(vehicule);
			// The commit is awaited before the created vehicle is returned to the caller.
			await dal.Dal.CommitTransactionAsync();
			return result;
		}

		/// <see cref="IVehicleServices.Update(string, VehicleInfo)" />
		[HttpPut]
		[Route("{code}/")]
		[SwaggerResponse(200)]
		[SwaggerResponse(Responses.BadRequest, Messages.BadRequest, typeof(BusinessError))]
		[SwaggerResponse(Responses.Forbidden, Messages.Forbidden)]
		[SwaggerResponse(Responses.NotFound, Messages.NotFound)]
		[SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
		[SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
		public async Task Update(string code, VehicleInfo vehicule)
		{
			await dal.Dal.OpenTransactionAsync();
			VehicleWorker worker = new VehicleWorker(dal, dalBase);
			// The vehicle to change is named by the code in the URL through this key; the body is
			// passed to the worker alongside it.
			VehicleKey key = new VehicleKey() { Code = code };
			await worker.Update(key, vehicule);
			// Reached only when Update completed without throwing.
			await dal.Dal.CommitTransactionAsync();
		}

		/// <see cref="IVehicleServices.Delete(string)" />
		[HttpDelete]
		[Route("{code}/")]
		[SwaggerResponse(200)]
		[SwaggerResponse(Responses.BadRequest, "Data cannot be deleted", typeof(BusinessError))]
		[SwaggerResponse(Responses.Forbidden, Messages.Forbidden)]
		[SwaggerResponse(Responses.NotFound, Messages.NotFound)]
		[SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
		[SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
		public async Task Delete(string code)
		{
			await dal.Dal.OpenTransactionAsync();
			VehicleWorker worker = new VehicleWorker(dal, dalBase);
			// As with Update, the URL code alone identifies the vehicle to remove.
			VehicleKey key = new VehicleKey() { Code = code };
			await worker.Delete(key);
			// Reached only when Delete completed without throwing.
			await dal.Dal.CommitTransactionAsync();
		}

		#endregion
	}
}
