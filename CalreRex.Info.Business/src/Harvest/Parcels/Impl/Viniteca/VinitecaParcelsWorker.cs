/*
 * Reads harvest parcels and their geometries from the Viniteca API and maps them to the
 * application's parcel models. Each public query builds a VinitecaRequest with a serialized field
 * list and filter headers, configures the caller with campaign and entity context, sends a GET,
 * then reads the response. Parcel results are transcoded from Viniteca codes to local codes before
 * mapping. Filter criteria go the opposite way: local codes are turned into Viniteca codes before
 * they are sent. SetRequestHeaders has to run before ConfigureCaller, because the entity callback
 * that ConfigureCaller registers reads the ContextEntities that SetRequestHeaders fills.
 */
using CalreRex.Common.Tools.Serialization;
using CalreRex.Info.Business.External.Viniteca;
using CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Collections;
using Id.Common.Mapping;
using Id.Service.Cache;
using Id.Service.Caller;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca
{
    class VinitecaParcelsWorker : AbstractVinitecaWorker, IHarvestParcelWorker
    {
        /// <summary>
        /// The property names of VinitecaHarvestParcel, serialized once as a JSON array. They are
        /// sent as the requested field list for single and list parcel queries.
        /// </summary>
        private static readonly string FieldNames = JsonSerializer.Serialize(
            SerializationHelper.GetPropertyNames(typeof(VinitecaHarvestParcel)), VinitecaApiCaller.DefaultJsonSettings);
        /// <summary>
        /// The same kind of field list for VinitecaHarvestParcelGeometry; GetParcelGeometries is
        /// the only method that uses it.
        /// </summary>
        private static readonly string GeometryFieldNames = JsonSerializer.Serialize(
           SerializationHelper.GetPropertyNames(typeof(VinitecaHarvestParcelGeometry)), VinitecaApiCaller.DefaultJsonSettings);

        /// <summary>
        /// SetRequestHeaders sets this header to "true" on every list and geometry query; GetParcel
        /// does not use it.
        /// </summary>
        private static readonly string FilterToHarvestHeader = "x-ids-query-to-harvest";
        /// <summary>
        /// Carries a one-element JSON array that holds the Viniteca area code of the vineyard
        /// criterion.
        /// </summary>
        private static readonly string FilterAreaCodesHeader = "x-ids-query-area-codes";
        private static readonly string FilterGrapeVarietyCodesHeader = "x-ids-query-grape-variety-codes";

        /// <summary>
        /// The campaign year, which VinitecaHelper.GetCampaign turns into the campaign in both
        /// ConfigureCaller and LoadAllEntities.
        /// </summary>
        readonly string year;
        /// <summary>
        /// GetTarget turns Viniteca codes into local codes for results. GetSource turns local codes
        /// into Viniteca codes for filters and returns a sequence, because one local code can match
        /// several Viniteca codes.
        /// </summary>
        readonly Transcodifier transcodifier;

        /// <summary>
        /// Retourne true si et seulement si le contexte de campagne et d'établissement doit être transmis lors de la configuration de l'appelant : sinon il est inclus dans les en-têtes de la requête
        /// </summary>
        public bool PostContext { get; set; } = true;

        /// <summary>
        /// The same dal feeds the base worker and the transcodifier, so each worker owns one
        /// Transcodifier.
        /// </summary>
        public VinitecaParcelsWorker(CalreRex.Data.Entities.IDalApports dal, string year) : base(dal)
        {
            this.year = year;
            transcodifier = new Transcodifier(dal);
        }

        /// <summary>
        /// Fetches one parcel by appending the id to the path. SetRequestHeaders is not called, so
        /// the archive, to-harvest and criteria filters are absent, and nothing fills
        /// request.ContextEntities here.
        /// </summary>
        public async System.Threading.Tasks.Task<HarvestParcelInfo> GetParcel(string id, bool withGeometry)
        {
            VinitecaApiCaller caller = await CreateCaller();
            // Envoi d'une requête
            VinitecaRequest request = new VinitecaRequest("HarvestParcel/" + id);
            request.AddHeader(VinitecaHeaders.QueryField, FieldNames);

            if (withGeometry)
            {
                request.AddHeader(VinitecaHeaders.QueryWithGeometry, "true");
            }

            await ConfigureCaller(caller, request);

            RestResponse response = await caller.Get(request);
            // Analyse de la réponse
            VinitecaResponseReader reader = new VinitecaResponseReader();

            VinitecaHarvestParcel parcel = reader.AnalyseResponse<VinitecaHarvestParcel>(request, response);

            // The parcel is wrapped in a one-element collection so it can go through the shared
            // transcoding loop; it is changed in place before mapping.
            await TranscodeData([parcel]);

            // The mapping context passes the caller's Viniteca parameters on to the mapper.
            return Id.Common.Mapping.MapperFacade.Map<VinitecaHarvestParcel, HarvestParcelInfo>(parcel, CreateParcelMappingContext(caller.Parameters));
        }

        /// <summary>
        /// Criteria may be null: every access in SetRequestHeaders uses null-conditional operators,
        /// so a null criteria only adds the archive and to-harvest headers plus the entity context.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<HarvestParcelInfo>> GetParcels(FindParcelsModel criteria, bool withGeometry)
        {
            VinitecaApiCaller caller = await CreateCaller();
            // Envoi d'une requête
            VinitecaRequest request = new VinitecaRequest("HarvestParcel");
            request.AddHeader(VinitecaHeaders.QueryField, FieldNames);
            if (withGeometry)
            {
                request.AddHeader(VinitecaHeaders.QueryWithGeometry, "true");
            }

            await SetRequestHeaders(request, criteria);

            // Must follow SetRequestHeaders, since the entities callback registered here reads
            // request.ContextEntities when the caller asks for it.
            await ConfigureCaller(caller, request);

            RestResponse response = await caller.Get(request);
            // Analyse de la réponse
            VinitecaResponseReader reader = new VinitecaResponseReader();

            var listExt = reader.AnalyseResponse<IEnumerable<VinitecaHarvestParcel>>(request, response);

            // Replaces the Viniteca codes with local codes on the returned objects, so MapList
            // sees local codes.
            await TranscodeData(listExt);

            return Id.Common.Mapping.MapperFacade.MapList<VinitecaHarvestParcel, HarvestParcelInfo>(listExt, CreateParcelMappingContext(caller.Parameters));
        }

        /// <summary>
        /// Transcode les informations transmises par Viniteca
        /// </summary>
        /// <param name="parcels"></param>
        /// <returns></returns>
        private async System.Threading.Tasks.Task TranscodeData(IEnumerable<VinitecaHarvestParcel> parcels)
        {
            // Each parcel triggers three awaited lookups, one after the other. For example, 10
            // parcels mean 30 sequential GetTarget calls.
            foreach (var parcel in parcels)
            {
                parcel.AreaCode = await transcodifier.GetTarget(CodeType.Vineyard, parcel.AreaCode);
                parcel.GrapeVarietyCode = await transcodifier.GetTarget(CodeType.GrapeVariety, parcel.GrapeVarietyCode);
                parcel.EntityCode = await transcodifier.GetTarget(CodeType.GfaCode, parcel.EntityCode);
            }
        }

        /// <summary>
        /// Used for both parcel and geometry mapping; only the caller parameters are set.
        /// </summary>
        private IMappingContext CreateParcelMappingContext(VinitecaParameters parameters)
        {
            return new HarvestParcelMappingContext()
            {
                Parameters = parameters,
            };
        }

        /// <summary>
        /// Always asks for geometry and limits the returned fields to the geometry field list. The
        /// result is mapped directly, without TranscodeData.
        /// </summary>
        public async System.Threading.Tasks.Task<IList<ParcelGeometryInfo>> GetParcelGeometries(FindParcelsModel criteria)
        {
            VinitecaApiCaller caller = await CreateCaller();
            // Envoi d'une requête
            VinitecaRequest request = new VinitecaRequest("HarvestParcel");
            request.AddHeader(VinitecaHeaders.QueryField, GeometryFieldNames);
            request.AddHeader(VinitecaHeaders.QueryWithGeometry, "true");
            await SetRequestHeaders(request, criteria);

            await ConfigureCaller(caller, request);

            RestResponse response = await caller.Get(request);
            // Analyse de la réponse
            VinitecaResponseReader reader = new VinitecaResponseReader();
            var list = reader.AnalyseResponse<IEnumerable<VinitecaHarvestParcelGeometry>>(request, response);

            return Id.Common.Mapping.MapperFacade.MapList<VinitecaHarvestParcelGeometry, ParcelGeometryInfo>(list, CreateParcelMappingContext(caller.Parameters));
        }

        /// <summary>
        /// Définit les en-têtes de la requête
        /// </summary>
        private async System.Threading.Tasks.Task SetRequestHeaders(VinitecaRequest request, FindParcelsModel criteria)
        {
            // On ne sélectionne que les entités non archivées
            request.AddHeader(VinitecaHeaders.QueryWithArchive, "false");

            // Only the first Viniteca code returned by GetSource is sent. For example, if vineyard
            // V1 maps to A7 and A9, the header holds ["A7"]. If there is no match, FirstOrDefault
            // gives null and the header is skipped.
            if (!string.IsNullOrEmpty(criteria?.Vineyard))
            {
                var area = (await transcodifier.GetSource(CodeType.Vineyard, criteria.Vineyard)).FirstOrDefault();
                // The list is built before the emptiness check, but it is serialized only when the
                // code is non-empty.
                IList<string> filterValues = new List<string>(1) { area };
                if (!string.IsNullOrEmpty(area))
                {
                    request.AddHeader(FilterAreaCodesHeader, JsonSerializer.Serialize(filterValues));
                }
            }
            if (!string.IsNullOrEmpty(criteria?.GrapeVariety))
            {
                // Works like the vineyard filter: the first matching Viniteca grape variety code,
                // or no header when there is none.
                var grapeVariety = (await transcodifier.GetSource(CodeType.GrapeVariety, criteria.GrapeVariety)).FirstOrDefault();
                IList<string> filterValues = new List<string>(1) { grapeVariety };
                if (!string.IsNullOrEmpty(grapeVariety))
                {
                    request.AddHeader(FilterGrapeVarietyCodesHeader, JsonSerializer.Serialize(filterValues));
                }
            }

            request.AddHeader(FilterToHarvestHeader, "true");

            // Each geometry criterion is serialized with ToJsonString and sent only when it yields
            // a non-empty string.
            var filterGeometry = criteria?.PositionFilter?.ToJsonString();
            if (!string.IsNullOrEmpty(filterGeometry))
            {
                request.AddHeader(VinitecaHeaders.QueryGeometryFilter, filterGeometry);
            }
            var positionGeometry = criteria?.Position?.ToJsonString();
            if (!string.IsNullOrEmpty(positionGeometry))
            {
                request.AddHeader(VinitecaHeaders.QueryPosition, positionGeometry);
            }
            var positionAreaGeometry = criteria?.PositionArea?.ToJsonString();
            if (!string.IsNullOrEmpty(positionAreaGeometry))
            {
                request.AddHeader(VinitecaHeaders.QueryPositionArea, positionAreaGeometry);
            }

            // Without posted context, the entities go into the ContextEntity header as the raw
            // criteria codes with no transcoding. Failing those, every entity code listed under
            // the root entity is sent.
            if (!PostContext)
            {
                // Filtrage sur les entités demandées, ou à défaut sur toutes les entités connues de Viniteca
                IList<string> entities = await GetEntities(criteria);
                if (entities != null)
                {
                    request.AddHeader(VinitecaHeaders.ContextEntity, JsonSerializer.Serialize(entities, VinitecaApiCaller.DefaultJsonSettings));
                }
            }
            else
            {
                // With posted context, a single Entity takes precedence over the Entities list.
                // The codes are transcoded and stored on the request for the entities callback in
                // ConfigureCaller. If neither is given, ContextEntities is left untouched.
                if (!string.IsNullOrEmpty(criteria?.Entity))
                {
                    request.ContextEntities = await GetTranscodedEntityCodes([criteria.Entity]);
                }
                else if (Id.Common.Collections.CollectionsUtil.IsNullOrEmpty(criteria?.Entities) == false)
                {
                    request.ContextEntities = await GetTranscodedEntityCodes(criteria.Entities);
                }
            }
        }
        
        /// <summary>
        /// Retourne la liste des codes d'entité Viniteca transcodés à partir des codes d'entité de validation
        /// </summary>
        private async System.Threading.Tasks.Task<IEnumerable<string>> GetTranscodedEntityCodes(IEnumerable<string> entities)
        {
            // A set, so duplicates are dropped and every Viniteca code a local code maps to is
            // kept. For example, if E1 and E2 both map to G5, the result is {G5}. Order is not
            // kept.
            ISet<string> result = new HashSet<string>();
            foreach(var entity in entities)
            {
                foreach (var target in await transcodifier.GetSource(CodeType.GfaCode, entity))
                {
                    result.Add(target);
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne la liste des entités pour le critère indiqué
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private async System.Threading.Tasks.Task<IList<string>> GetEntities(FindParcelsModel criteria)
        {
            // Precedence is Entity, then Entities, then every known entity. Entities is returned
            // as the same list instance, not a copy.
            if (!string.IsNullOrEmpty(criteria?.Entity))
            {
                return new List<string>() { criteria.Entity };
            }
            else if (Id.Common.Collections.CollectionsUtil.IsNullOrEmpty(criteria?.Entities) == false)
            {
                return criteria.Entities;
            }
            else
            {
                return await GetAllEntities();
            }
        }

        /// <summary>
        /// Retourne la liste des établissements connus de Viniteca
        /// </summary>
        /// <returns></returns>
        private async System.Threading.Tasks.Task<IList<string>> GetAllEntities()
        {
            // The caller is created only to read its parameters. The cache is per tenant, and the
            // key holds the user name, so each Viniteca user gets its own entry.
            var caller = await CreateCaller();
            var cache = Caches.GetCache(dal.Tenant);
            string key = "#VTK#" + caller.Parameters.UserName + "#Entities";

            // The factory runs only on a cache miss. The entry lives five minutes and is tagged
            // with the user name.
            return await cache.GetOrSetAsync<IList<string>>(key, async (ct) =>
            {
                return await LoadAllEntities(caller);
            }, new FusionCacheEntryOptions()
            {
                Duration = System.TimeSpan.FromMinutes(5),
            },
            ["user:" + caller.Parameters.UserName]);
        }

        /// <summary>
        /// Asks EntityCombo for the "code" field only, scoped to the root entity and to the
        /// campaign of the year. It fails with VinitecaException before any request when RootEntity
        /// is missing. The returned codes are not transcoded.
        /// </summary>
        private async System.Threading.Tasks.Task<IList<string>> LoadAllEntities(VinitecaApiCaller caller)
        {
            var request = new VinitecaRequest("EntityCombo");
            request.AddHeader(VinitecaHeaders.QueryField, JsonSerializer.Serialize(new List<string>() { "code" }));

            if (string.IsNullOrEmpty(caller.Parameters.RootEntity))
            {
                throw new VinitecaException("L'entité racine doit être paramétrée");
            }
            // Sets the context directly on the request instead of through ConfigureCaller, so
            // loading entities does not depend on the entity callback.
            request.ContextEntities = new List<string>() { caller.Parameters.RootEntity };
            VinitecaHelper helper = new VinitecaHelper(dal);
            request.Campaign = await helper.GetCampaign(year);
            var response = await caller.Get(request);
            // Analyse de la réponse
            VinitecaResponseReader reader = new VinitecaResponseReader();
            var list = reader.AnalyseResponse<IEnumerable<VinitecaEntityCombo>>(request, response);
            return list.Select(x => x.Code).ToList();
        }

        /// <summary>
        /// Registers two async callbacks with the caller: the campaign comes from the year, and the
        /// entities come from the request when it has any, otherwise from LoadAllEntities.
        /// </summary>
        protected async System.Threading.Tasks.Task ConfigureCaller(VinitecaApiCaller caller, VinitecaRequest request)
        {
            await caller.Configure(dal, async configurator =>
            {
                await configurator.PostContextCampaign(async () =>
                {
                    VinitecaHelper helper = new VinitecaHelper(dal);
                    return await helper.GetCampaign(year);
                });
                await configurator.PostContextEntities(async () =>
                {
                    // A null or empty ContextEntities falls back to the full entity list under the
                    // root entity.
                    if (request.ContextEntities != null && request.ContextEntities.Count() > 0)
                    {
                        return request.ContextEntities;
                    }
                    return await LoadAllEntities(caller);
                });
            });
        }

        internal record CallerConfigurationTrace(System.Guid CallerId, System.DateTime? ConfigurationInstant);
    }
}
