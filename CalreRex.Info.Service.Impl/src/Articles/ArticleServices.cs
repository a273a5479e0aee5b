/*
 * Serves read-only HTTP access to articles and to article conversions. GetAll and Get share one
 * ReadingServiceHelper built in the constructor, and each call uses the connection exposed by the
 * injected IDalApports. Get turns a missing article into DataNotFoundException. GetConversion does
 * not use the helper: it asks ManagerFactory for the conversion manager, adds an equality filter
 * for each non-empty argument, and maps the returned rows to ConversionArticleInfo.
 */
namespace CalreRex.Info.Service.Impl.Articles;

using System.Collections.Generic;
using Id.Common.Exceptions.Data;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;

using CalreRex.Info.Model.Articles;
using CalreRex.Info.Service.Articles;
using CalreRex.Info.Business.Articles;

using Id.Service.Base;
using Swashbuckle.AspNetCore.Annotations;

using BriroDor.Base;

using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;

using Microsoft.AspNetCore.Mvc;

[ApiController]
[Route("ArticleServices")]
[ApiExplorerSettings(GroupName = "Articles")]
public class ArticleServices : ControllerBase, IArticleServices
{
    #region properties

    /// <summary>
    /// Holds the injected access object; its Dal property supplies the connection for each query.
    /// </summary>
    private IDalApports dal;
    /// <summary>
    /// Created once per controller instance with no properties set, and shared by GetAll and Get.
    /// </summary>
    private ReadingServiceHelper<ArticleInfo, particl, uint> serviceHelper;

    #endregion properties

    #region constructor

    public ArticleServices(IDalApports dal)
    {
        this.dal = dal;
        this.serviceHelper = new ReadingServiceHelper<ArticleInfo, particl, uint>();
    }

    #endregion constructor

    #region public methods

    /// <summary>
    /// Get the article list
    /// </summary>
    /// <returns><see cref="ArticleInfo"/> list</returns>
    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<List<ArticleInfo>> GetAll()
    {
        return await serviceHelper.GetAll(dal.Dal);
    }

    /// <summary>
    /// Get the data for a given code
    /// </summary>
    /// <param name="id">The code</param>
    /// <returns><see cref="ArticleInfo"/></returns>
    [HttpGet]
    [Route("{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ArticleInfo> Get(string id)
    {
        var info = await serviceHelper.GetByCode(dal.Dal, new ArticleKey{Code = id});
        // A null result from the helper is raised as DataNotFoundException instead of being
        // returned as an empty value.
        return info ?? throw new DataNotFoundException();
    }

    /// <summary>
    /// Get the article conversions, optionally filtered by source and destination
    /// </summary>
    /// <param name="source">The source article</param>
    /// <param name="destination">The destination article</param>
    /// <returns><see cref="ConversionArticleInfo"/> list</returns>
    [HttpGet]
    [Route("conversion/{source?}/{destination?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ConversionArticleInfo>> GetConversion(string source=null, string destination=null)
    {
        // This manager is fetched on each call and is not held in a field.
        var manager = ManagerFactory.GetManager<IArticleConversionManager>();
        var findOptions = new FindOptions();
        // A null or empty source adds no criterion. With no arguments, the whole conversion table
        // is returned unfiltered. For example, conversion/A keeps only the rows whose ARTSRC_AC is
        // A.
        if(!string.IsNullOrEmpty(source))
            findOptions.AddCriterion(Criteria.Equals("ARTSRC_AC", source));

        // Because the route segments are ordered, a destination can only be given in the path
        // after a source. For example, conversion/A/B adds a second criterion, ARTDST_AC equal to
        // B.
        if (!string.IsNullOrEmpty(destination))
            findOptions.AddCriterion(Criteria.Equals("ARTDST_AC", destination));

        var conversions = await manager.GetAllAsync(dal.Dal, findOptions);
        // Each partcnv row is mapped to a ConversionArticleInfo for the response.
        return MapperFacade.MapList<partcnv, ConversionArticleInfo>(conversions);
    }
    #endregion
}
