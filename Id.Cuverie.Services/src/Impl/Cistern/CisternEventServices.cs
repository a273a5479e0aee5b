/*
 * Serves cistern events over HTTP: GET lists them, POST lists them narrowed by a filter model, and
 * GET with a code returns one event. Both list endpoints pass through GetAllFunction. It has a
 * CisternEventWorker build the FindOptions and then queries through the reading helper. An absent
 * filter is therefore handed to the worker rather than taking a separate unfiltered path.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Info.Business.Cistern;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Model.Common;
using Id.Common.Query;
using Id.Cuverie.Services.Cistern;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Cistern
{
    [ApiController] 
    [Route("CisternEventServices")]
    [ApiExplorerSettings(GroupName = "CisternEvent")]
    public class CisternEventServices : ControllerBase, ICisternEventServices
    {
        private readonly ReadingServiceHelper<CisternEventInfo, Data.Entities.Model.mceven, uint> serviceHelper;
        private IDalCuverie dal;

        public CisternEventServices(IDalCuverie dal)
        {   
            this.dal = dal;
			serviceHelper = new ReadingServiceHelper<CisternEventInfo, Data.Entities.Model.mceven, uint>();
        }

        [HttpGet]
        [Route("cisternevent/")]
        public async Task<IList<CisternEventInfo>> GetAll()
        {
            // Passes null, so the worker's CreateFindOptions receives no filter; the helper is
            // still queried with options rather than through GetAll.
            return await GetAllFunction(null);
        }

        [HttpPost]
        [Route("cisternevent/")]
        public async Task<IList<CisternEventInfo>> GetAllWithFilter(CisternEventFilterModel filter)
        {
            return await GetAllFunction(filter.filter);
        }

        [HttpGet]
        [Route("cisternevent/{id}/")]
        public async Task<CisternEventInfo> Get(string id)
        {
			CisternEventInfo cisternEventInfo = await serviceHelper.GetByCode(dal.Dal, new CisternEventKey(){Code=id});
            // No matching event yields DataNotFoundException with the requested code instead of a
            // null response.
            if(cisternEventInfo==null)
				throw new Common.Exceptions.Data.DataNotFoundException($"Aucun evenement de citerne n'existe pour le code {id}");
            return cisternEventInfo;
        }

        private async Task<IList<CisternEventInfo>> GetAllFunction(CisternEventFilterInfo filter)
        {
            // A fresh worker is created on every call; only its CreateFindOptions is used here,
            // and the query itself runs through serviceHelper.
            CisternEventWorker worker = new CisternEventWorker();
            FindOptions findOptions = worker.CreateFindOptions(filter);
			return await serviceHelper.GetAllWithOptions(dal.Dal, findOptions);
        } 
    }
}
