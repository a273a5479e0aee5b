/*
 * Serves read-only HTTP access to units and unit conversions under the UniteServices route. The
 * lists and single lookups go through one ReadingServiceHelper created in the constructor, against
 * the connection from the injected IDalApports. A unit code that is not found raises
 * DataNotFoundException. Conversions are queried directly from the conversion manager, with an
 * optional filter on the source and destination columns, and the punicnv rows are mapped to
 * ConversionUnitInfo.
 */
namespace CalreRex.Info.Service.Impl.Articles;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Model.Articles;
using CalreRex.Info.Service.Articles;


using Id.Service.Base;
using Swashbuckle.AspNetCore.Annotations;

using Id.Common.Exceptions.Data;

using BriroDor.Base;

using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Microsoft.AspNetCore.Mvc;

[ApiController]
[Route("UniteServices")]
[ApiExplorerSettings(GroupName = "Articles")]
public class UnitServices : ControllerBase, IUnitServices
{
    #region properties

    /// <summary>
    /// Keeps the injected access object, whose Dal property is read on each request.
    /// </summary>
    private IDalApports dal;
    /// <summary>
    /// A single helper, created without any settings, serves both GetAll and Get.
    /// </summary>
    private ReadingServiceHelper<UnitInfo, punifac, uint> serviceHelper;

    #endregion properties

    #region constructor

    public UnitServices(IDalApports dal)
    {
        this.dal = dal;
        this.serviceHelper = new ReadingServiceHelper<UnitInfo, punifac, uint>();
    }

    #endregion constructor

    #region public methods

    /// <summary>
    /// Get the unit list
    /// </summary>
    /// <returns><see cref="UnitInfo"/> list</returns>
    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<UnitInfo>> GetAll()
    {
        return await serviceHelper.GetAll(dal.Dal);
    }

    /// <summary>
    /// Get the data for a given code
    /// </summary>
    /// <param name="id">The code</param>
    /// <returns><see cref="UnitInfo"/></returns>
    [HttpGet]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<UnitInfo> Get(string id)
    {
        var info = await serviceHelper.GetByCode(dal.Dal, new UnitKey{Code = id});
        // A null result is not returned as it is; it is raised as DataNotFoundException.
        return info ?? throw new DataNotFoundException();
    }

    /// <summary>
    /// Get the unit conversions, optionally filtered by source and destination
    /// </summary>
    /// <param name="source">The source unit</param>
    /// <param name="destination">The destination unit</param>
    /// <returns><see cref="ConversionUnitInfo"/> list</returns>
    [HttpGet]
    [Route("conversion/{source?}/{destination?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ConversionUnitInfo>> GetConversion(string source=null, string destination=null)
    {
        // The conversion manager is obtained on each call rather than kept in a field.
        var manager = ManagerFactory.GetManager<IUnitConversionManager>();
        var findOptions = new FindOptions();
        // Only a non-empty source adds a filter, so the path conversion alone lists every unit
        // conversion. For example, conversion/KG keeps only the rows whose UNISRC_UC equals KG.
        if(!string.IsNullOrEmpty(source))
            findOptions.AddCriterion(Criteria.Equals("UNISRC_UC", source));

        // The destination is the second optional segment, so in the path it follows a source. For
        // example, conversion/KG/G adds UNIDST_UC equal to G.
        if (!string.IsNullOrEmpty(destination))
            findOptions.AddCriterion(Criteria.Equals("UNIDST_UC", destination));

        var conversions = await manager.GetAllAsync(dal.Dal, findOptions);
        // Converts each punicnv row into a ConversionUnitInfo.
        return MapperFacade.MapList<punicnv, ConversionUnitInfo>(conversions);
    }
    #endregion
}
