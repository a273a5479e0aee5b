/*
 * Serves read-only responsible entries under the ResponsableServices route, as a full list or a
 * single entry by code. Each action reads base records through a ReadingServiceHelper typed over
 * ResponsibleInfo, prespon and uint. It then runs LoadModeles, which queries prspmbc rows for the
 * loaded codes in one call and fills each entry's LoadingTicketModels in place.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace CalreRex.Info.Service.Impl.Base
{
    [ApiController]
    [Route("ResponsableServices")]
    [ApiExplorerSettings(GroupName = "Base")]
    public class ResponsibleServices : ControllerBase, IResponsibleServices
    {
        private IDalApports dal;

        public ResponsibleServices(IDalApports dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<ResponsibleInfo>> GetAll()
        {
            // The helper's list is enriched in place by LoadModeles, so the returned objects
            // already carry their models.
            IList<ResponsibleInfo> result= await new ReadingServiceHelper<ResponsibleInfo, prespon, uint>().GetAll(this.dal.Dal);
            await LoadModeles(result);
            return result;
        }

        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<ResponsibleInfo> Get(string id)
        {
            ResponsibleInfo item = await new ReadingServiceHelper<ResponsibleInfo, prespon, uint>().GetByCode(this.dal.Dal,new ResponsibleKey { Code=id});
            if (item == null)
            {
                throw new Id.Common.Exceptions.Data.DataNotFoundException();
            }
            // Wrapping the single item in a list lets LoadModeles be reused; because it changes
            // the item in place, the returned item carries its models.
            IList<ResponsibleInfo> lst = new List<ResponsibleInfo>();
            lst.Add(item);
            await LoadModeles(lst);
            return item;
        }

        private async Task LoadModeles(IList<ResponsibleInfo> lst)
        {
            // ToDictionary throws if two entries share a Code or a Code is null, so the codes in
            // the list must be unique and set.
            IDictionary<string, ResponsibleInfo> map=lst.ToDictionary(x => x.Code,x=>x);
            IResponsibleEditionModelManager manager = ManagerFactory.GetManager<IResponsibleEditionModelManager>();
            FindOptions options = new FindOptions();
            // Limits the query to rows whose CODRSP_RP is one of the loaded codes, so all models
            // come back in a single call.
            options.AddCriterion(Criteria.In("CODRSP_RP", map.Keys));
            // The models are appended in the order the rows come back, which follows this sort.
            options.AddToOrderBy(new SortInstruction("CODRSP_RP"));

            IList<prspmbc> items=await manager.GetAllAsync(this.dal.Dal, options,default);
            foreach(prspmbc item in items)
            {
                // A row whose CODRSP_RP matches no loaded entry is skipped.
                if(map.TryGetValue(item.CODRSP_RP,out ResponsibleInfo info))
                {
                    // The list is created on the first matching row. For example, rows (R1,E1),
                    // (R1,E2) and (R2,E3) give R1 [E1, E2] and R2 [E3]. An entry with no rows
                    // keeps whatever value the helper gave it.
                    if (info.LoadingTicketModels == null) { info.LoadingTicketModels = new List<string>(); }
                    info.LoadingTicketModels.Add(item.CODETA_EE);
                }
                
            }
        }
    }
}
