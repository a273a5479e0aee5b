/*
 * Serves thirds over HTTP: list them, read one by code, or search with a posted model. Each action
 * builds a ThirdWorker around the injected dal, sets its context and the Details flags that ask
 * for addresses and contacts, and hands it either a FindOptions or a ThirdKey. Type filters become
 * an OR of boolean role columns chosen by GetThirdTypeField, and the search also accepts a list of
 * third codes. The GET routes take the context as a route string that defaults to "VDG", while the
 * search reads an already typed context from its body.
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
using Id.Common.Tools;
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
using CalreRex.Common.Tools;
using CalreRex.Data.Solrinex.Model;
using CalreRex.Info.Service.Interface.Common;
using Id.Common.Query.Criteria;

namespace CalreRex.Info.Service.Impl.Entities
{
  [ApiController]
  [Route("TiersServices")]
  [ApiExplorerSettings(GroupName = "Entities")]
  public class ThirdServices : ControllerBase, IThirdServices
  {
    #region Private and protected members

    /// <summary>
    /// Injected data access object, handed to every ThirdWorker created per request.
    /// </summary>
    private readonly IDalApports dal;

    #endregion

    /// <summary>
    /// Gets the <see cref="T:IList`1" /> with the given context and options.
    /// </summary>
    /// <param name="context">Apports's context</param>
    /// <param name="detailOptions">Options for details</param>
    /// <returns>The <see cref="T:IList`1" />.</returns>        
    [HttpGet]
    [Route("tiers/{contexte?}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ThirdInfo>> GetAll([FromRoute(Name = "contexte")] string context = "VDG", [FromQuery(Name = "options")] ThirdDetailOptions detailOptions = null)
    {
      // The route string is converted to ApportsContext; a worker is built per request, so Details
      // flags never carry over between calls.
      var w = new ThirdWorker(dal) { Context = EnumHelper.ToEnum<ApportsContext>(context) };
      var m = new FindOptions();
      
      // Types is optional; when it is absent no type criterion is added and all types are
      // returned.
      if (detailOptions?.Types is not null)
      {
        IList<IQueryCriterion> l = new List<IQueryCriterion>();
        foreach (var t in EnumHelper.ToListEnum<ThirdType>(detailOptions?.Types))
        {
          // Each requested type maps to its own boolean column tested for true.
          l.Add(Criteria.Equals(GetThirdTypeField(t), true));
        }

        // OR means a third matches if it has any requested role; for example Harvester and Broker
        // give TIELIV_TI = true OR TIECOU_TI = true.
        m.AddCriterion(Criteria.Or(l));
      }
      // Details is a flag set, so |= adds addresses without clearing other flags; absent options
      // leave Details as the worker set it.
      if (detailOptions?.Addresses ?? false) w.Details |= ThirdDetails.Addresses;
      if (detailOptions?.Contacts ?? false) w.Details |= ThirdDetails.Contacts;

      return await w.GetAll(m);
    }

    /// <summary>
    /// Gets the field name matching the given third type.
    /// </summary>
    /// <param name="type">Third's type</param>
    /// <returns>The field name.</returns>
    /// <exception cref="System.InvalidOperationException"></exception>
    private string GetThirdTypeField(ThirdType type)
    {
      // Each ThirdType maps to its role flag column; any other value throws
      // InvalidOperationException, which ends the request without a result.
      return type switch
      {
        ThirdType.Harvester => PtierspFields.TIELIV_TI,
        ThirdType.Press => PtierspFields.TIEPRE_TI,
        ThirdType.Broker => PtierspFields.TIECOU_TI,
        ThirdType.Recipient => PtierspFields.TIEDST_TI,
        _ => throw new InvalidOperationException("Unknown third type"),
      };
    }

    #region Constructors

    public ThirdServices(IDalApports dal)
    {
      this.dal = dal;
    }
    #endregion

    #region Public methods

        /// <summary>
        /// Gets the <see cref="T:ThirdInfo" /> with the given code and optionnaly context.
        /// </summary>
        /// <param name="context">Apports's context</param>
        /// <param name="id">The third's identifier</param>
        /// <param name="detailOptions">Options for details</param>
        /// <returns>The <see cref="T:ThirdInfo" />.</returns>        
        [HttpGet]
    [Route("tiers/{contexte?}/{id}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<ThirdInfo> Get(string id, [FromRoute(Name = "contexte")] string context = "VDG", [FromQuery(Name = "options")] ThirdDetailOptions detailOptions = null)
    {
      // Same context and details handling as GetAll, but no type filter applies to a single read.
      var w = new ThirdWorker(dal) { Context = EnumHelper.ToEnum<ApportsContext>(context) };
      if (detailOptions?.Addresses ?? false) w.Details |= ThirdDetails.Addresses;
      if (detailOptions?.Contacts ?? false) w.Details |= ThirdDetails.Contacts;
      // Only Code is set on the key; the worker's context selects the rest.
      return await w.GetByCode(new ThirdKey { Code = id });
    }

    /// <summary>
    /// Returns thirds for the given model.
    /// </summary>
    /// <param name="model">Find options for Third</param>            
    [HttpPost]
    [Route("tiers/find")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<ThirdInfo>> Find(FindThirdOptionsModel model)
    {
      // A null model or Context gives the default ApportsContext and a null Company, unlike the
      // GET routes, which default to "VDG".
      var w = new ThirdWorker(dal)
      {
        Context = model?.Context?.Context ?? default,
        Company = model?.Context?.Company
      };

      // Filter may be null; CreateFindOptions then returns options with no criteria.
      var m = CreateFindOptions(model?.Filter);

      if (model?.Options?.Addresses ?? false) w.Details |= ThirdDetails.Addresses;
      if (model?.Options?.Contacts ?? false) w.Details |= ThirdDetails.Contacts;

      return await w.GetAll(m);
    }

    private FindOptions CreateFindOptions(FindThirdOptionsModel.ThirdFilter filter)
    {
      var m = new FindOptions();

      // Without a filter every third in the worker's context can match.
      if (filter is null) return m;

      // Types?.Count is null when Types is null, and null > 0 is false, so both a null and an
      // empty list skip this block.
      if (filter.Types?.Count > 0)
      {
        IList<IQueryCriterion> l = [];
        foreach (var t in filter.Types)
        {
          l.Add(Criteria.Equals(GetThirdTypeField(t), true));
        }

        m.AddCriterion(Criteria.Or(l));
      }

      if (filter.Identifiers?.Count > 0)
      {
        // Restricts to the listed third codes; for example ["T1", "T2"] matches only those two. It
        // is added alongside any type criterion.
        m.AddCriterion(Criteria.In(PtierspFields.CODTIE_TI, filter.Identifiers));
      }

      return m;
    }
    #endregion
  }
}
