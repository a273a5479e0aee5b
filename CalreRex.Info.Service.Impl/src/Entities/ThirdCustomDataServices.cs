/*
 * Serves custom data rows of thirds over HTTP, read by an index and optionally an id. The two
 * actions pass their route values straight to the base class's DoGet and DoGetAll. This class
 * supplies only the two pieces those base methods call back: how to build the business key for an
 * index and code, and how to create the reading helper whose manager is resolved for a given
 * index.
 */
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Service.Impl.Base;
using CalreRex.Info.Service.MappingProfile;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Common;
using BriroDor.Base;
using Id.Service.Base.Filtering;
using System.Collections.Generic;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using Id.Common.Query;
using Id.Service.Base;
using CalreRex.Data.Base.Model;
using Microsoft.AspNetCore.Authorization;
using System.Threading.Tasks;
using System;

namespace CalreRex.Info.Service.Impl.Entities
{
  ///<summary>
  ///Service for <see cref="ThirdCustomData" />
  ///</summary>
  [ApiController]
  [Route("ParticulariteTiersServices")]
  [ApiExplorerSettings(GroupName = "Entities")]
  public class ThirdCustomDataServices : AbstractCustomDataServices<ThirdCustomDataInfo>, IThirdCustomDataServices
  {
    #region Constructors
    /// <summary>
    /// The data access object is kept by the base class, not here.
    /// </summary>
    public ThirdCustomDataServices(IDalApports dal)
      : base(dal)
    {
    }
    #endregion


    #region Public methods

    /// <summary>
    /// Gets the <see cref="T:ThirdCustomDataInfo" /> with the given idx and id.
    /// </summary>
    /// <param name="idx">Custom data 's index</param>
    /// <param name="id">Custom data 's id</param>
    /// <returns>The <see cref="T:ThirdCustomDataInfo" />.</returns>        
    [HttpGet]
    [Route("{idx}/{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<ThirdCustomDataInfo> Get(string idx, string id)
    {
      // Both route values arrive as strings; any conversion of idx is left to the base DoGet.
      return await DoGet(idx, id);
    }

    /// <summary>
    /// Gets the <see cref="T:IList`1" /> with the given idx.
    /// </summary>
    /// <param name="idx">Index</param>
    /// <param name="withInactive">With inactive rows</param>
    /// <returns>The <see cref="T:IList`1" />.</returns>
    [HttpGet]
    [Route("{idx}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public override async Task<IList<ThirdCustomDataInfo>> GetAll(string idx, bool withInactive = true)
    {
      // withInactive defaults to true, so inactive rows are included unless the caller passes
      // false.
      return await DoGetAll(idx, withInactive);
    }
    #endregion

    #region Private and protected methods

    /// <summary>
    /// The index selects the key and the string becomes its Code; for example index 3 and idt "T01"
    /// give new ThirdCustomDataKey(3) with Code "T01".
    /// </summary>
    protected override BusinessKey<ptabfic> CreateBusinessKey(int index, string idt)
    {
      return new ThirdCustomDataKey(index) { Code = idt };
    }

    /// <summary>
    /// The helper is typed to ptabfic rows with a uint key. ManagerCreator is a lambda, so the
    /// manager is resolved only when the helper calls it, and it captures idx so each index gets
    /// the IThirdCustomDataManager resolved for that index.
    /// </summary>
    protected override ReadingServiceHelper<ThirdCustomDataInfo, ptabfic, uint> GetServiceHelper(int idx)
    {
      return new ReadingServiceHelper<ThirdCustomDataInfo, ptabfic, uint>{
        ManagerCreator = () => ManagerFactory.GetManager<IThirdCustomDataManager>(idx)
      };
    }
    #endregion
  }
}
