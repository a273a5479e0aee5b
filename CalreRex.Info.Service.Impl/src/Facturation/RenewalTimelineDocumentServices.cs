/*
 * Exposes a POST endpoint that imports the renewals carried by CreateRenewalsModel. The action
 * opens a transaction on the shared dal.Dal, hands the renewals to a TimelineRenewalImporter built
 * on that same Dal, and then commits.
 */
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Info.Business.Facturation;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping.Facturation;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Service.Facturation;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Facturation
{
    [ApiController]
    [Route("EcheancesDocumentFacturationServices")]
    [ApiExplorerSettings(GroupName = "Facturation")]
    public class RenewalTimelineDocumentServices : ControllerBase, IRenewalTimelineDocumentServices, IService
    {
        private IDalApports dal;

        public RenewalTimelineDocumentServices(IDalApports dal)
        {
            this.dal = dal;
        }


        [HttpPost]
        [Route("payments/renewals/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task CreateRenewals(
            CreateRenewalsModel model
        )
        {
            var userContext = UserHelper.CreateUserContext();
            // The transaction has to be open before the importer runs so that its writes go
            // through the same Dal inside it. The commit is reached only when CreateRenewals
            // returns without throwing.
            await dal.Dal.OpenTransactionAsync();

            var service = new TimelineRenewalImporter(dal.Dal);
            await service.CreateRenewals(model.Renewals);

            await dal.Dal.CommitTransactionAsync();
        }
    }
}
