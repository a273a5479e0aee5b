/*
 * Serves tiers records under the ThirdServices route, sending both the list and the single-record
 * lookup through one ReadingServiceHelper over tiers rows keyed by uint.
 */
using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Third;
using Id.Cuverie.Model.Third;
using Id.Cuverie.Services.Third;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Third
{
    [ApiController]
    [Route("ThirdServices")]
    [ApiExplorerSettings(GroupName = "Third")]
    public class ThirdServices : ControllerBase, IThirdServices
    {
        /// <summary>
        /// Created with the controller and shared by both actions; the data access is not stored in
        /// it but is passed on every call as dal.Dal.
        /// </summary>
        private readonly ReadingServiceHelper<ThirdInfo, tiers, uint> serviceHelper = new ReadingServiceHelper<ThirdInfo, tiers, uint>();
        private IDalCuverie dal;

        public ThirdServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("tiers/")]
        public async Task<IList<ThirdInfo>> GetAll()
        {
            return await serviceHelper.GetAll(dal.Dal);
        }

        [HttpGet]
        [Route("tiers/{id}/")]
        public async Task<ThirdInfo> Get(string id)
        {
            ThirdInfo? res = await serviceHelper.GetByCode(dal.Dal, new ThirdKey
            {
                Code = id
            });
            // A missing code becomes a DataNotFoundException instead of a null result, so callers
            // of Get never receive a null ThirdInfo.
            if (res == null)
            {
                throw new DataNotFoundException();
            }

            return res;
        }

    }
}
