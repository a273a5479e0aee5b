using CalreRex.Info.Business.Harvest.Data;
using CalreRex.Info.Mapping.Harvest;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Harvest;
using Id.Service.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Common.Exceptions.Data;

namespace CalreRex.Info.Service.Impl.Harvest;

[ApiExplorerSettings(GroupName = @"Harvest")]
[ApiController]
[Route("EquipeServices")]
public class HarvestTeamServices : ControllerBase, IHarvestTeamServices
{
    private IDalApports dal;

	public HarvestTeamServices(IDalApports dal) {
        this.dal = dal;
	}

	/// <summary>
	/// Sélection d'une équipe dans la liste des équipes en base de données
	/// </summary>
	/// <remarks>Exemple de requête:
	/// GET /123
	/// </remarks>
	/// <param name="id">Code of the Team</param>
	/// <returns>Team</returns>
	/// <response code="200">Element has been found</response>
	/// <response code="404">Entity does not exist with given code</response>
	/// <response code="405">Api key or user token is invalid / expired</response>
	/// <response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("{id}")]
	[SwaggerResponse(200)]
	[SwaggerResponse(404, @"Entity does not exist with given code")]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
	[SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<HarvestTeamInfo> Get(string id) {
		var nf = new ReadingServiceHelper<HarvestTeamInfo, CalreRex.Data.Entities.Model.pequipe, uint>();
        // The route id is wrapped in HarvestTeamKey as a team code, so the lookup goes by code and
        // not by the numeric key.
        var entity = await nf.GetByCode(dal.Dal, new HarvestTeamKey { Code = id });
        // A missing team becomes DataNotFoundException, which matches the documented 404 response;
        // the list endpoints return an empty list instead.
        if (entity==null) {
			throw new DataNotFoundException();
        }
        return entity;
    }

	/// <summary>
	/// Sélection des équipes dans la liste des équipes en base de données
	/// </summary>
	/// <remarks>Exemple de requête:
	/// GET
	/// </remarks>
	/// <param name="withUserSelect">Return all teams or only personal ones</param>
	/// <returns>List of team</returns>
	/// <response code="200">List of teams</response>
	/// <response code="405">Api key or user token is invalid / expired</response>
	/// <response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
	[SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestTeamInfo>> GetAll([FromQuery] bool withUserSelect=false, [FromQuery] bool withInactive = true) {
        FindOptions options = new FindOptions();
        
        if (withUserSelect) {
            var rightHandler =new HarvestTeamRightsHandler(dal);
            // Rights are looked up only when the caller asks for them; with withUserSelect false,
            // every team is listed whatever the user's rights.
            var restriction = await rightHandler.GetAllowedTeams();
            // With no restriction in force, no criterion is added, so the user sees all teams
            // rather than none.
            if (restriction.WithRestrictions) {
                // The column is named as a literal string here, while the active flag below uses a
                // generated field constant.
                options.AddCriterion(Criteria.In("CODEQU_EQ", restriction.AllowedTeams));
            }
        }

        // withInactive defaults to true, so inactive teams are included unless the caller passes
        // false.
        if (!withInactive) {
            options.AddCriterion(Criteria.Equals(PequipeFields.ACTIVE_XX, true));
        }

        var nf = new ReadingServiceHelper<HarvestTeamInfo, CalreRex.Data.Entities.Model.pequipe, uint>();

        return await nf.GetAllWithOptions(dal.Dal, options);
    }

    /// <summary>
    /// Sélection des équipes dans la liste des équipes en base de données associées à un codeablimitation du livreur
    /// </summary>
    /// <remarks>Sample request:
    /// GET
    /// </remarks>
    /// <param name="id">Code of the harvester's limitation</param>
    /// <param name="withInactive">display or not inactive team</param>
    /// <returns>List of team</returns>
    /// <response code="200">List of teams</response>
    /// <response code="405">Api key or user token is invalid / expired</response>
    /// <response code="501">Error happened in request treatment</response>
    [HttpGet]
    [Route("livreur/{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, @"Entity does not exist with given code")]
    [SwaggerResponse(405, @"Api key or user token is invalid / expired")]
    [SwaggerResponse(501, @"Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<HarvestTeamInfo>> GetByHarvester(string id, [FromQuery] bool withInactive = true)
    {
        // Unlike GetAll, no user rights are applied here, so every matching team is returned to
        // any caller.
        FindOptions options = new FindOptions();
        
        // Teams with an empty tiers code are open to every grower, so they are always returned
        // alongside those tied to this code. With id "G1", the rows kept are those whose CODTIE_TI
        // is "" or "G1".
        options.AddCriterion(Criteria.Or(Criteria.Equals("CODTIE_TI", string.Empty), Criteria.Equals("CODTIE_TI", id)));

        if (!withInactive)
        {
            options.AddCriterion(Criteria.Equals(PequipeFields.ACTIVE_XX, true));
        }

        var nf = new ReadingServiceHelper<HarvestTeamInfo, CalreRex.Data.Entities.Model.pequipe, uint>();

        return await nf.GetAllWithOptions(dal.Dal, options);
    }
}
