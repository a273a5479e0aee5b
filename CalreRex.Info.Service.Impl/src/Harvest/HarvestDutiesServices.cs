using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Harvest;
using Id.Common.Mapping;
using CalreRex.Data.Entities;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Business.Security;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using Id.Common.Tools;

namespace CalreRex.Info.Service.Impl.Harvest;

[ApiExplorerSettings(GroupName = @"Harvest")]
[ApiController]
[Route("DroitsVendangeServices")]
public class HarvestDutiesServices : ControllerBase, IHarvestDutiesServices
{
    private IDalApports dal;

	/// <summary>
	/// The data access object is injected per controller instance and its Dal property is handed to
	/// every manager call.
	/// </summary>
	public HarvestDutiesServices(IDalApports dal) {
        this.dal = dal;
	}

    /// <summary>
    /// Get list of duties of a harvest
    /// </summary>
    /// <remarks>Sample request:
    /// POST
    ///
    /// </remarks>
    /// <param name="model">Duties search filter</param>
    /// <returns>List of duties</returns>
    /// <response code="200">Duties have been found and ready to be displayed</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpPost]
    [Route("global/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestDutiesInfo>> GetGlobalDuties(FindGlobalDutiesModel model) {
        // A manager is resolved per request from the factory; only the data access object comes
        // from dependency injection.
        var manager = ManagerFactory.GetManager<CalreRex.Data.Entities.Manager.Harvest.Duty.IHarvestSurfaceDutiesManager>();

        var filtre = BuildFiltreDroitSurface(model.Filter);

        // The third argument is false here and true in the per-harvester endpoints; it is the only
        // difference from FindHarvesterDuties, which builds the same filter from the same kind of
        // model.
        var entities = await manager.GetDuties(dal.Dal, filtre, false, UserHelper.CreateUserContext());
        return MapperFacade.MapList<CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDuties, HarvestDutiesInfo>(entities);
    }

    
    /// <summary>
    /// Get duties for a harvester
    /// </summary>
    /// <remarks>Sample request:
    /// POST
    ///
    /// </remarks>
    /// <param name="model">Duties search filter</param>
    /// <returns>List of duties</returns>
    /// <response code="200">Duties have been found and ready to be displayed</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpPost]
    [Route("global/livreur/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestDutiesInfo>> FindHarvesterDuties(FindHarvesterDutiesModel model) {
        var manager = ManagerFactory.GetManager<CalreRex.Data.Entities.Manager.Harvest.Duty.IHarvestSurfaceDutiesManager>();

        var filtre = BuildFiltreDroitSurface(model.Filter);

        // Same call as the global endpoint but with true as the third argument, so both routes
        // share one filter builder and differ only in this flag.
        var entities = await manager.GetDuties(dal.Dal, filtre, true, UserHelper.CreateUserContext());
        return MapperFacade.MapList<CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDuties, HarvestDutiesInfo>(entities);
    }
    
    /// <summary>
    /// Get duties for a harvester
    /// </summary>
    /// <remarks>Sample request:
    /// GET
    ///
    /// </remarks>
    /// <param name="id">Harvester code</param>
    /// <returns>List of duties</returns>
    /// <response code="200">Duties have been found and ready to be displayed</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("global/livreur/{annee}/{id}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestDutiesInfo>> GetHarvesterDuties(string annee, string id) {
        var manager = ManagerFactory.GetManager<CalreRex.Data.Entities.Manager.Harvest.Duty.IHarvestSurfaceDutiesManager>();

         // The GET routes skip BuildFiltreDroitSurface and build the filter by hand: sharing
         // always on, no company, one harvester, harvester level. A change to the builder does not
         // reach these routes.
         var filtre = new CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDutiesFilter(annee)
        {
            WithShare = true,
            Harvesters=new List<string> { { id } },
            Level = CalreRex.Data.Entities.Manager.Harvest.Common.DutyLevel.Harvester
        };


        // True here matches FindHarvesterDuties, so GET and POST harvester queries reach the
        // manager in the same mode.
        var entities = await manager.GetDuties(dal.Dal, filtre, true, UserHelper.CreateUserContext());
        return MapperFacade.MapList<CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDuties, HarvestDutiesInfo>(entities);
    }

    /// <summary>
    /// Maps the API filter onto the manager's surface-duty filter; every POST endpoint goes through
    /// here, so a change alters all of them at once.
    /// </summary>
    private Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDutiesFilter BuildFiltreDroitSurface(DutiesFilter filtre)
    {
        // The year goes to the filter's constructor and the other fields are set afterwards;
        // Harvesters is passed on as the same list the caller sent.
        var filtreManager = new CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDutiesFilter(filtre.Year)
        {
            WithShare = filtre.WithSharing,
            Company = filtre.Company,
            Harvesters = filtre.Harvesters,
            Level = filtre.TrackLevel switch
            {
                TrackLevelType.Product => Data.Entities.Manager.Harvest.Common.DutyLevel.Product,
                _ => Data.Entities.Manager.Harvest.Common.DutyLevel.Family
            }
        };
        return filtreManager;
    }

    /// <summary>
    /// Get list of duties using sharing mode of a harvest
    /// </summary>
    /// <remarks>Sample request:
    /// POST
    ///
    /// </remarks>
    /// <param name="model">Duties search filter</param>
    /// <returns>List of duties</returns>
    /// <response code="200">Duties have been found and ready to be displayed</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpPost]
    [Route("mex/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestDutiesInfo>> FindSharingModeDuties(FindSharingModeDutiesModel model) {
        var manager = ManagerFactory.GetManager<Data.Entities.Manager.Harvest.Duty.IHarvestSurfaceDutiesManager>();

        var filtre = BuildFiltreDroitSurface(model.Filter);

        // Sharing-mode duties use a manager method of their own, which takes no third flag.
        var entities = await manager.GetDutiesBySharingMode(dal.Dal, filtre, UserHelper.CreateUserContext());
        return MapperFacade.MapList<Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDuties, HarvestDutiesInfo>(entities);
    }
    
    /// <summary>
    /// Get duties using sharing mode for a harvester
    /// </summary>
    /// <remarks>Sample request:
    /// GET
    ///
    /// </remarks>
    /// <param name="id">Harvester code</param>
    /// <returns>List of duties</returns>
    /// <response code="200">Duties have been found and ready to be displayed</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("mex/{annee}/{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestDutiesInfo>> GetHarvesterSharingModeDuties(string annee, string id) {
        var manager = ManagerFactory.GetManager<Data.Entities.Manager.Harvest.Duty.IHarvestSurfaceDutiesManager>();

         // Same hand-built single-harvester filter as GetHarvesterDuties; keep the two in step
         // when one changes.
         var filtre = new CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDutiesFilter(annee)
        {
            WithShare = true,
            Harvesters=new List<string> { { id } },
            Level = CalreRex.Data.Entities.Manager.Harvest.Common.DutyLevel.Harvester
        };


        var entities = await manager.GetDutiesBySharingMode(dal.Dal, filtre, UserHelper.CreateUserContext());
        return MapperFacade.MapList<CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDuties, HarvestDutiesInfo>(entities);
    }

    /// <summary>
    /// Get list of duties with breaks of a harvest
    /// </summary>
    /// <remarks>Sample request:
    /// POST
    ///
    /// </remarks>
    /// <param name="model">Duties search filter</param>
    /// <returns>List of duties</returns>
    /// <response code="200">Duties have been found and ready to be displayed</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpPost]
    [Route("ruptures/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestDutiesInfo>> FindBreakingDutiesModel(FindHarvestBreaksDutiesModel model) {
        var manager = ManagerFactory.GetManager<Data.Entities.Manager.Harvest.Duty.IHarvestSurfaceDutiesManager>();

        var filtre = BuildFiltreDroitSurface(model.Filter);

        // Break names from the request body are turned into BreakCriterion values; what happens
        // with unknown names depends on EnumHelper.
        var breakCriterion = EnumHelper.ToListEnum<BreakCriterion>(model.Breaks);

        // The break criteria come before the filter in this call, unlike the other manager
        // methods.
        var entities = await manager.GetDutiesWithBreaks(dal.Dal, breakCriterion, filtre, UserHelper.CreateUserContext());
        return MapperFacade.MapList<Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDuties, HarvestDutiesInfo>(entities);
    }
    
    /// <summary>
    /// Get duties with breaks for a harvester
    /// </summary>
    /// <remarks>Sample request:
    /// GET
    ///
    /// </remarks>
    /// <param name="id">Harvester code</param>
    /// <returns>List of duties</returns>
    /// <response code="200">Duties have been found and ready to be displayed</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("ruptures/{annee}/{id}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestDutiesInfo>> GetHarvesterBreakingDutiesModel(string annee, string id,[FromQuery] string[] ruptures) {
        var manager = ManagerFactory.GetManager<CalreRex.Data.Entities.Manager.Harvest.Duty.IHarvestSurfaceDutiesManager>();

        // Same fixed single-harvester filter as the other GET routes; only the break criteria
        // differ.
        var filtre = new CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDutiesFilter(annee)
        {
            WithShare = true,
            Harvesters=new List<string> { { id } },
            Level = CalreRex.Data.Entities.Manager.Harvest.Common.DutyLevel.Harvester
        };

        // The break criteria come from repeated "ruptures" query parameters; if none are given,
        // the array is empty and an empty criteria list goes to the manager.
        var breakCriterion = EnumHelper.ToListEnum<BreakCriterion>(ruptures);

        var entities = await manager.GetDutiesWithBreaks(dal.Dal, breakCriterion, filtre, UserHelper.CreateUserContext());
        return MapperFacade.MapList<CalreRex.Data.Entities.Manager.Harvest.Duty.HarvestSurfaceDuties, HarvestDutiesInfo>(entities);
    }
}
