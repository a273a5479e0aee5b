using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp
{
    /// <summary>
    /// API REST du service e-app Apports Interfaces Palette Cueillette
    /// </summary>
    [ApiController]
    [Route("InterfacesPaletteCueilletteServices")]
    [ApiExplorerSettings(GroupName="Harvest follow up")]
    public class HarvestFollowUpPaletteInterfacesServices : ControllerBase, IHarvestFollowUpPaletteInterfacesServices
    {
        /// <summary>
        /// DAL interface.
        /// </summary>
        private IDalApports dal;

        /// <summary>
        /// Class HarvestFollowUpPaletteInterfacesServices.
        /// </summary>
        /// <param name="dal">Interface DAL.</param>
        public HarvestFollowUpPaletteInterfacesServices(IDalApports dal)
        {
            this.dal = dal;
        }

        ///<summary>start process to send Viniteca transport ticket informations</summary>
        ///<returns></returns>
        ///<response code="200">Entities are modified</response>
        ///<response code="404">Entity does not exist with given code</response>
        ///<response code="405">Api key or user token is invalid / expired</response>
        ///<response code="501">Error happened in request treatment</response>
        [HttpPost]
        [Route("vinitecaTransportTickets/{annee}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task SendVinitecaTransportTicket([FromRoute(Name="annee")] string year, SendVinitecaTransportTicketModel model)
        {
            // A single transaction wraps the whole transfer, so the data changes it makes commit
            // only if the transfer completes without throwing.
            await dal.Dal.OpenTransactionAsync();
            // The second constructor argument is passed as null here; the same pattern holds for
            // all three transfers in this class.
            var r = new CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca.VinitecaInterfaceFacade(dal, null);
            // The year comes from the "annee" route segment as a raw string and is passed through
            // without validation.
            await r.Transfer(year, model.Identifiers);
            await dal.Dal.CommitTransactionAsync();
        }

        ///<summary>start process to send p2W IntakeTickets informations</summary>
        ///<returns></returns>
        ///<response code="200">Entities are modified</response>
        ///<response code="404">Entity does not exist with given code</response>
        ///<response code="405">Api key or user token is invalid / expired</response>
        ///<response code="501">Error happened in request treatment</response>
        [HttpPost]
        [Route("p2wIntakeTickets/{annee}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task SendP2wIntakeTickets([FromRoute(Name="annee")] string year, SendP2wIntakeTicketModel model)
        {
            // Same pattern as the Viniteca transfer: open the transaction, run the facade transfer
            // on the listed identifiers, then commit.
            await dal.Dal.OpenTransactionAsync();
            var r = new CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine.IntakeTicketInterfaceFacade(dal, null);
            await r.Transfer(year, model.Identifiers);
            await dal.Dal.CommitTransactionAsync();
        }


        ///<summary>start process to send p2W advancements informations</summary>
        ///<returns></returns>
        ///<response code="200">Entities are modified</response>
        ///<response code="404">Entity does not exist with given code</response>
        ///<response code="405">Api key or user token is invalid / expired</response>
        ///<response code="501">Error happened in request treatment</response>
        [HttpPost]
        [Route("p2wAdvancements/{annee}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task SendP2wAdvancements([FromRoute(Name="annee")] string year, SendP2wAdvancementModel model)
        {
            // Same pattern as the other transfers. model.Identifiers is read with no null check on
            // model.
            await dal.Dal.OpenTransactionAsync();
            var r = new CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine.AdvancementInterfaceFacade(dal, null);
            await r.Transfer(year, model.Identifiers);
            await dal.Dal.CommitTransactionAsync();
        }
    }
}
