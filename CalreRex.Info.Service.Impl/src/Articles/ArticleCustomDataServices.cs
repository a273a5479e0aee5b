/*
 * Serves read-only HTTP lookups of article custom data, addressed by a custom data index and, for
 * a single record, a code. Both endpoints pass their route values straight to the base class's
 * DoGet and DoGetAll. The class also supplies two overrides: one builds the lookup key from an
 * index and a code, and the other builds a reading helper whose manager is tied to that index.
 */
namespace CalreRex.Info.Service.Impl.Articles;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;

using CalreRex.Info.Model.Articles;
using CalreRex.Info.Service.Articles;
using CalreRex.Info.Business.Articles;

using CalreRex.Info.Service.Impl.Base;

using BriroDor.Base;

using Id.Service.Base;
using Swashbuckle.AspNetCore.Annotations;

using Microsoft.AspNetCore.Mvc;

[ApiController]
[Route("ParticulariteArticleServices")]
[ApiExplorerSettings(GroupName = "Articles")]
public class ArticleCustomDataServices : AbstractCustomDataServices<ArticleCustomDataInfo>, IArticleCustomDataServices
{
    /// <summary>
    /// The injected data access object is handed to the base class, which keeps it for the lookups.
    /// </summary>
    public ArticleCustomDataServices(IDalApports dal)
        : base(dal)
    {
    }

    /// <summary>
    /// Get the data for a given code
    /// </summary>
    /// <param name="idx">The custom data index</param>
    /// <param name="id">The code</param>
    /// <returns><see cref="ArticleCustomDataInfo"/></returns>
    [HttpGet]
    [Route("{idx}/{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<ArticleCustomDataInfo> Get(string idx, string id)
    {
        return await DoGet(idx, id);
    }

    /// <summary>
    /// Get the data list for a given index
    /// </summary>
    /// <param name="idx">The custom data index</param>
    /// <returns><see cref="ArticleCustomDataInfo"/> list</returns>
    [HttpGet]
    [Route("{idx}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<IList<ArticleCustomDataInfo>> GetAll(string idx, bool withInactive=true)
    {
        // The withInactive value defaults to true and is passed on unchanged.
        return await DoGetAll(idx, withInactive);
    }


    protected override BusinessKey<ptabfic> CreateBusinessKey(int index, string id)
    {
        // The index goes to the key's constructor and the code goes into Code, so every key
        // carries both values.
        return new ArticleCustomDataKey(index) { Code = id };
    }

    protected override ReadingServiceHelper<ArticleCustomDataInfo, ptabfic, uint> GetServiceHelper(int idx)
    {
        // No manager is created here. The lambda captures idx and passes it, as the single element
        // of an object array, to ManagerFactory whenever the helper invokes ManagerCreator.
        return new ReadingServiceHelper<ArticleCustomDataInfo, ptabfic, uint>
            {
                ManagerCreator = () => ManagerFactory.GetManager<IArticleCustomDataManager>(new object[] {idx})
            };
    }
}
