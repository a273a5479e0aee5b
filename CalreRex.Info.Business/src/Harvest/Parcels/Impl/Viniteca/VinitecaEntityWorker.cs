/*
 * Fetches entity records from the Viniteca API and maps them to EntityInfo. Both lookups get a
 * caller from CreateCaller, which configures it with a campaign resolved from the year given at
 * construction. Each then sends a GET request whose field header lists the properties of
 * VinitecaEntity, and passes the raw result through a response reader before mapping. The list
 * lookup also filters by selection domain when the caller's parameters define any.
 */
using CalreRex.Common.Tools.Serialization;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.External.Viniteca;
using CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Mapping;
using System.Text.Json;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca
{
  /// <summary>
  /// Clase que obtiene las entidades de Viniteca
  /// </summary>
  internal class VinitecaEntityWorker(IDalApports dal, string year) : AbstractVinitecaWorker(dal), IEntityWorker
  {
    public async Task<IList<EntityInfo>> GetEntities()
    {
      var caller = await CreateCaller();

      var request = new VinitecaRequest("Entity");
      request.AddHeader(VinitecaHeaders.QueryField, JsonSerializer.Serialize(FieldNames, VinitecaApiCaller.DefaultJsonSettings));

      // A caller whose parameters are not VinitecaParameters makes the list lookup throw before
      // anything is sent.
      if (caller.Parameters is not VinitecaParameters parameters)
        throw new VinitecaException("Invalid parameters type");

      // With null or empty SelectionDomains no filter headers are added, so the request asks for
      // all entities; descendant entities are requested only together with the filter.
      if (parameters.SelectionDomains != null && parameters.SelectionDomains.Count != 0)
      {
        var filter = new QueryFilter();
        // The domains are held as strings but the filter declares them as integers.
        filter.Add(new QueryFieldFilter<IList<string>>() { Field = "selectionDomain", Operator = QueryFilterOperator.In, Type = QueryFilterType.IntegerType, Value = parameters.SelectionDomains });

        request.AddHeader(VinitecaHeaders.QueryFilter, filter.ToJsonString());
        request.AddHeader(VinitecaHeaders.QueryWithDescendantEntity, "true");
      }

      var result = await caller.Get(request);

      var reader = new VinitecaResponseReader();
      var entities = reader.AnalyseResponse<IEnumerable<VinitecaEntity>>(request, result);
      return MapperFacade.MapList<VinitecaEntity, EntityInfo>(entities);
    }

    public async Task<EntityInfo> GetEntity(string id)
    {
      var caller = await CreateCaller();

      var request = new VinitecaRequest($"Entity/{id}");
      request.AddHeader(VinitecaHeaders.QueryField, JsonSerializer.Serialize(FieldNames, VinitecaApiCaller.DefaultJsonSettings));

      var result = await caller.Get(request);

      var reader = new VinitecaResponseReader();
      VinitecaEntity entity = reader.AnalyseResponse<VinitecaEntity>(request, result);
      return MapperFacade.Map<VinitecaEntity, EntityInfo>(entity);
    }

    protected override async Task<VinitecaApiCaller> CreateCaller()
    {
      var caller = await base.CreateCaller();
      await caller.Configure(dal, async (configurator) =>
      {
        // The campaign lookup is passed as a delegate, so it runs only when the configurator
        // invokes it, using the captured year.
        await configurator.PostContextCampaign(async () =>
        {
          var helper = new VinitecaHelper(dal);
          return await helper.GetCampaign(year);
        });
      });
      return caller;
    }

    /// <summary>
    /// Computed once from VinitecaEntity's properties and shared by both requests.
    /// </summary>
    private static IList<string> FieldNames = SerializationHelper.GetPropertyNames(typeof(VinitecaEntity));
  }
}
