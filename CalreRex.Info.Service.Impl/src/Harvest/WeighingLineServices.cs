/*
 * Serves weighing line queries over HTTP: a detail search for the ventilation dashboard, plus
 * daily weighing monitoring driven either by a posted filter or by a year and center in the route.
 * Each endpoint obtains IWeighingVentilationManager and converts the API filter into a data layer
 * filter, either through a private builder or inline. It then queries with dal.Dal and maps the
 * resulting rows to info models with MapperFacade. Break criteria arrive as strings and are turned
 * into DailyMonitoringBreakCriterion values by EnumHelper before the daily query runs.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Info.Business.Harvest.Weighing;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Harvest;
using Id.Common.Mapping;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using WeighingFilter = CalreRex.Data.Entities.Manager.Harvest.Weighing.WeighingFilter;

namespace CalreRex.Info.Service.Impl.Harvest
{
    /// <summary>Pesée Ok</summary>
    [ApiController]
    [Route("LignePeseeServices")]
    [ApiExplorerSettings(GroupName = "Harvest")]
    public class WeighingLineServices : ControllerBase, IWeighingLineServices
    {
        private IDalApports dal;
        public WeighingLineServices(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>Recherche les données pour le tableau de bord des ventilations</summary>
        [HttpPost("details/find")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<WeighingDetailLineInfo>> FindDetails(
            FindDeliveryDetailsModel model
            )
        {
            var manager = ManagerFactory.GetManager<IWeighingVentilationManager>();
            var filter = BuildFiltreLignes(model.Filter);
            var queryResult = manager.GetWeighings(dal.Dal, filter);
            // The query is only run by ToListAsync after ReadOnly is applied, and the whole list
            // is mapped in one call.
            return MapperFacade.MapList<WeightLineData, WeighingDetailLineInfo>(await queryResult.ReadOnly().ToListAsync());
        }

        /// <summary>
        /// Copies each field of the API filter into the data layer line filter. The year goes
        /// through the constructor and the rest are properties, so a new filter field has no effect
        /// until it is copied here.
        /// </summary>
        private WeighingLineFilter BuildFiltreLignes(WeighingDetailsFilter filtre)
        {
            return new WeighingLineFilter(filtre.Year)
            {
                Company = filtre.Company,
                Centers = filtre.Centers,
                Harvesters = filtre.Harvesters,
                FromDate = filtre.FromDate,
                ToDate = filtre.ToDate,
                BillNumber = filtre.BillNumber,
                MarcNumber = filtre.MarcNumber,
                BatchNumber = filtre.BatchNumber
            };
        }

        /// <summary>Lignes de pesée d'un relevé</summary>
        [HttpPost("daily/find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<DailyWeighingMonitoringInfo>> FindDailyDelivies(
            FindDailyDeliveriesModel model
        )
        {
            var manager = ManagerFactory.GetManager<IWeighingVentilationManager>();
            var filter = BuildFiltrePesee(model.Filter);
            // Break names from the request become enum values here, and that list is passed to
            // GetDailyWeighing with the filter.
            var breaks = EnumHelper.ToListEnum<DailyMonitoringBreakCriterion>(model.Breaks);
            var data = await manager.GetDailyWeighing(dal.Dal, filter, breaks);
            return MapperFacade.MapList<DailyWeighingMonitoring, DailyWeighingMonitoringInfo>(data);
        }

        /// <summary>Lignes de pesée d'un relevé</summary>
        /// <param name="annee">le millésime</param>
        /// <param name="centre">Le code du centre communal</param>
        /// <param name="ruptures">les ruptures à calculer</param>
        [HttpGet("daily/{annee}/{centre}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<DailyWeighingMonitoringInfo>> GetDailyDeliveries(
            string annee,
            string centre,
            [FromQuery] string[] ruptures = null
        )
        {
            var manager = ManagerFactory.GetManager<IWeighingVentilationManager>();
            // Restricts the filter to the year and a single center. Company, harvesters and date
            // bounds are left unset, unlike BuildFiltrePesee.
            var filter = new WeighingFilter(annee)
            {
                Centers = new List<string> { centre }
            };
            // Same conversion as in FindDailyDelivies, fed here by the ruptures query values.
            var breaks = EnumHelper.ToListEnum<DailyMonitoringBreakCriterion>(ruptures);
            var data = await manager.GetDailyWeighing(dal.Dal, filter, breaks);
            return MapperFacade.MapList<DailyWeighingMonitoring, DailyWeighingMonitoringInfo>(data);
        }

        /// <summary>
        /// Returns the data layer WeighingFilter named by the alias at the top, while the parameter
        /// is the API model of the same name, hence the fully qualified type. Unlike
        /// BuildFiltreLignes, it carries no bill, marc or batch numbers.
        /// </summary>
        private WeighingFilter BuildFiltrePesee(CalreRex.Info.Model.Harvest.WeighingFilter filtre)
        {
            return new WeighingFilter(filtre.Year)
            {
                Company = filtre.Company,
                Centers = filtre.Centers,
                Harvesters = filtre.Harvesters,
                FromDate = filtre.FromDate,
                ToDate = filtre.ToDate
            };
        }
    }
}
