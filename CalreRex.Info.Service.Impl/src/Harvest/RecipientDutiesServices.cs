/*
 * Exposes HTTP queries for recipient duties: a POST search driven by a filter model, and two GET
 * shortcuts for one buyer or one harvester in a given year. Each endpoint builds the entity-level
 * RecipientDutiesFilter and asks the recipient duties manager for matching duties, passing dal.Dal
 * and a user context built by UserHelper. It then maps the resulting entities to
 * RecipientDutiesInfo with MapperFacade.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Common;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping.Harvest;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Harvest;
using Id.Common.Mapping;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using RecipientDutiesFilter = CalreRex.Data.Entities.Manager.Harvest.Duty.RecipientDutiesFilter;

namespace CalreRex.Info.Service.Impl.Harvest
{
    /// <summary>
    /// Services de consultation des droits destinataires
    /// </summary>
    [ApiController]
    [Route("DroitsDestinataireServices")]
    [ApiExplorerSettings(GroupName = "Harvest")]
    public class RecipientDutiesServices : ControllerBase, IRecipientDutiesServices
    {
        private IDalApports dal;

        public RecipientDutiesServices(IDalApports dal)
        {
            this.dal = dal;
        }

        [HttpPost]
        [Route("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<RecipientDutiesInfo>> FindDroitsDestinataires(FindDroitsDestinataireModel model)
        {
            var lEntityManager = ManagerFactory.GetManager<IRecipientDutiesManager>();
            var lFiltre = BuildFiltreDroits(model.Filter);
            // The caller's HarverstersDetails flag is passed through unchanged, whereas both GET
            // endpoints always pass true.
            var lResults = await lEntityManager.GetDuties(dal.Dal, lFiltre, model.HarverstersDetails, UserHelper.CreateUserContext());
            return MapperFacade.MapList<RecipientDuties, RecipientDutiesInfo>(lResults);
        }

        /// <summary>
        /// Converts the API model filter into the entity filter. The unqualified
        /// RecipientDutiesFilter here is the entity type named by the using alias, which is why the
        /// parameter type is fully qualified. Year goes to the constructor, while recipients,
        /// harvesters and company are assigned as given. A TrackLevel of Product maps to
        /// DutyLevel.Product, and every other value falls back to DutyLevel.Family.
        /// </summary>
        private RecipientDutiesFilter BuildFiltreDroits(CalreRex.Info.Model.Harvest.RecipientDutiesFilter filtre)
        {

            var lRecipientsDutiesFilter = new RecipientDutiesFilter(filtre.Year)
            {
                Recipients = filtre.Recipients,
                Harvesters = filtre.Harvesters,
                Level = filtre.TrackLevel == TrackLevelType.Product ? DutyLevel.Product : DutyLevel.Family,
                Company = filtre.Company
            };
            return lRecipientsDutiesFilter;
        }

        [HttpGet]
        [Route("buyer/{annee}/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<RecipientDutiesInfo>> GetDroitsDestinataire(string annee, string id)
        {
            var lDutiesManager = ManagerFactory.GetManager<IRecipientDutiesManager>();
            // Only Recipients is set, holding just the route id, so the duties are limited to that
            // one recipient for the year, with details always requested.
            var lFilter = new RecipientDutiesFilter(annee) { Recipients = new List<string> { id } };
            var lDroits = await lDutiesManager.GetDuties(dal.Dal, lFilter, true, UserHelper.CreateUserContext());
            return MapperFacade.MapList<RecipientDuties, RecipientDutiesInfo>(lDroits);
        }

        [HttpGet]
        [Route("harvester/{annee}/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<RecipientDutiesInfo>> GetDroitsLivreur(string annee, string id)
        {
            var lDutiesManager = ManagerFactory.GetManager<IRecipientDutiesManager>();
            // Same as the buyer lookup, except that the single id goes into Harvesters instead of
            // Recipients.
            var lFilter = new RecipientDutiesFilter(annee) { Harvesters = new List<string> { id } };
            var lDroits = await lDutiesManager.GetDuties(dal.Dal, lFilter, true, UserHelper.CreateUserContext());
            return MapperFacade.MapList<RecipientDuties, RecipientDutiesInfo>(lDroits);
        }
    }
}
