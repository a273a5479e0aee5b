/*
 * Serves wine tank data under the WineTankServices route. Every action creates its own
 * WineTankWorker from the injected IDalCuverie. The list routes share GetAllFunction, which sets
 * the worker's WithAbacus flag and builds FindOptions through the static
 * WineTankWorker.CreateFindOptions. The per-tank routes first load the tank by code through the
 * worker and then hand the id to a dedicated helper: an informations provider, a stage helper, or
 * the abacus helper, which converts between volume and height.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.WineTank;
using Id.Cuverie.Services.WineTank;
using Id.Service.Base;
using Id.Common.Query;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.WineTank
{
    [ApiController]
    [Route("WineTankServices")]
    [ApiExplorerSettings(GroupName = "WineTanks")]
    public class WineTankServices : ControllerBase, IWineTankServices
    {
        private IDalCuverie dal;

        public WineTankServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("winetank/")]
        public async Task<IList<WineTankInfo>> GetAll()
        {
            // Both arguments are null here, so WithAbacus ends up false and CreateFindOptions gets
            // no criteria to apply.
            return await GetAllFunction(null, null);
        }

        [HttpPost]
        [Route("winetank/find/")]
        public async Task<IList<WineTankInfo>> GetAllWithFilter(WineTankFilterModel wineTankFilterModel)
        {
            return await GetAllFunction(wineTankFilterModel.Filter, wineTankFilterModel.Options);
        }

        private async Task<IList<WineTankInfo>> GetAllFunction(WineTankFilter filter, WineTankOptions options)
        {
            WineTankWorker reader = new WineTankWorker(dal);
            // Null options mean false, so the abacus is loaded only when a caller explicitly asks
            // for it.
            reader.WithAbacus = options?.WithAbacus ?? false;
            // Both filter and options are passed, so the options can shape the query as well as
            // the WithAbacus flag.
            FindOptions findOptions = WineTankWorker.CreateFindOptions(filter, options);
            return await reader.GetAll(findOptions);
        }

        [HttpGet]
        [Route("winetank/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<WineTankInfo> Get(string id, [FromQuery] bool options = false)
        {
            WineTankWorker reader = new WineTankWorker(dal);
            // The query flag named options maps directly onto WithAbacus; when it is omitted, its
            // default of false skips the abacus.
            reader.WithAbacus = options;
            WineTankKey key = new WineTankKey();
            key.Code = id;
            return await reader.GetByCode(key);
        }

        [HttpGet]
        [Route("winetank/{id}/infos/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<WineTankInformations> GetInformations(string id, [FromQuery] DateTime? date = null)
        {
            WineTankWorker worker = new WineTankWorker(dal);
            WineTankKey key = new WineTankKey();
            key.Code = id;
            // The tank is read first, but the result is discarded; only the id reaches the
            // informations provider below.
            await worker.GetByCode(key);
            WineTankInformationsProvider helper = new WineTankInformationsProvider(dal);
            // A null date is passed through unchanged, so the provider decides which moment an
            // undated request refers to.
            return await helper.GetInformationsAtDate(id, date);
        }

        [HttpGet]
        [Route("winetank/{id}/stade/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<WineTankWineMakingStage> GetWineMakingStage(string id, [FromQuery] string? produit = null, [FromQuery] DateOnly? dateMax = null)
        {
            WineTankWorker worker = new WineTankWorker(dal);
            WineTankKey key = new WineTankKey();
            key.Code = id;
            WineTankInfo existTank = await worker.GetByCode(key);

            // A dateMax day becomes that day at 00:00:00 through TimeOnly.MinValue; with no
            // dateMax, MaxDate stays null. A null produit leaves Product null.
            WineTankStageSearch wineTankStageSearch = new WineTankStageSearch()
            {
                Product = produit,
                MaxDate = dateMax.HasValue ? dateMax.Value.ToDateTime(TimeOnly.MinValue) : null
            };

            WineTankStageHelper helper = new WineTankStageHelper(dal);
            // Unlike the other helpers, the stage helper receives the loaded tank itself rather
            // than just its code.
            return await helper.GetStage(existTank, wineTankStageSearch);
        }

        [HttpGet]
        [Route("winetank/{id}/volumeToHeight/{volume}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<int?> VolumeToHeight(string id, double volume)
        {
            WineTankWorker worker = new WineTankWorker(dal);
            WineTankKey key = new WineTankKey();
            key.Code = id;
            // The tank is loaded before conversion, and the abacus helper then works from the id
            // alone.
            WineTankInfo existTank = await worker.GetByCode(key);
            AbacusHeightHelper helper = new AbacusHeightHelper(dal);
            // The result is a nullable int, so a volume that cannot be converted can come back as
            // null rather than as a height.
            return await helper.VolumeToHeight(id, volume);
        }

        [HttpGet]
        [Route("winetank/{id}/heightToVolume/{height}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<double?> HeightToVolume(string id, int height)
        {
            WineTankWorker worker = new WineTankWorker(dal);
            WineTankKey key = new WineTankKey();
            key.Code = id;
            WineTankInfo existTank = await worker.GetByCode(key);
            AbacusHeightHelper helper = new AbacusHeightHelper(dal);
            // Mirror of VolumeToHeight: an integer height goes in, and a nullable double volume
            // comes back.
            return await helper.HeightToVolume(id, height);
        }
    }
}
