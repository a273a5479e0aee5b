/*
 * Connects users to optical-sort portals: it keeps an in-memory registry, per tenant, that maps a
 * portal and screen pair to a client connection ID, arms a portal through a gateway HTTP call, and
 * publishes sort results as a mediator notification. OpticalSortWorker is the entry point and
 * creates a short-lived OpticalSortHandler for each call. Both registering and triggering first
 * read the user's portal and screen IDs from the harvest follow-up parameters. The registry is
 * static, so every handler instance in the process sees the same entries. A connection ID can be
 * found only after a Register call has stored it for that portal and screen.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Info.Business.External.Gateway;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Common.Mediator;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Service.Base.Exceptions;
using Id.Service.Caller;
using NLog;
using System.Collections.Concurrent;
using System.Linq.Dynamic.Core;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort
{
    public class OpticalSortHandler
    {
        /// <summary>
        /// Static so entries outlive the per-call handler instances, keyed by tenant name; entries
        /// exist only in process memory.
        /// </summary>
        private readonly static ConcurrentDictionary<string, OpticalSortRegistry> Registries = new ConcurrentDictionary<string, OpticalSortRegistry>();

        private readonly IDalApports dal;

        public OpticalSortHandler(IDalApports dal)
        {
            this.dal = dal;
        }

        private IOpticalSortRegistry GetRegistry()
        {
            // All tenants with a null or empty name share the "<Default>" registry.
            var clientName = string.IsNullOrEmpty(dal.Tenant.Name) ? "<Default>" : dal.Tenant.Name;
            // ConcurrentDictionary may run the factory more than once under contention, but only
            // one registry is kept for each key.
            return Registries.GetOrAdd(clientName, (_) => new OpticalSortRegistry());
        }

        public async Task Register(OpticalSortSettings settings)
        {
            var registry = GetRegistry();
            registry.Register(settings);
        }

        public async Task<string?> GetConnectionId(string portalId, string screenId)
        {
            var registry = GetRegistry();
            return registry.GetConnectionId(portalId, screenId);
        }

        /// <summary>
        /// Unlike the portal/screen overload, this one throws MissingSettingsException through
        /// GetUserParameters when the user's settings are absent or incomplete, instead of
        /// returning null.
        /// </summary>
        public async Task<string?> GetConnectionId(string user)
        {
            var registry = GetRegistry();
            var (portalId, screenId) = await GetUserParameters(user);
            return registry.GetConnectionId(portalId, screenId);
        }

        /// <summary>
        /// Reads the parameter row whose code is the user name; IDTOPT_CU is returned as the portal
        /// ID and ECROPT_CU as the screen ID, and both must be non-empty.
        /// </summary>
        public async Task<(string portalId, string screenId)> GetUserParameters(string user)
        {
            var userSetting = await ManagerFactory.GetManager<IHarvestFollowUpParameterManager>().GetByCode(dal.Dal, new HarvestFollowUpParameterPk() { Code = user })
                 .GetObjectAsync();
            if (userSetting == null)
            {
                throw new MissingSettingsException($"Aucun paramètre utilisateur pour {user}");
            }
            if (string.IsNullOrEmpty(userSetting.IDTOPT_CU) || string.IsNullOrEmpty(userSetting.ECROPT_CU))
            {
                throw new MissingSettingsException($"L'utilisateur {user} n'a pas de paramètres pour le tri optique");
            }
            return (userSetting.IDTOPT_CU, userSetting.ECROPT_CU);
        }
    }

    internal class OpticalSortRegistry : IOpticalSortRegistry
    {
        [JsonPropertyName("registry")]
        private List<OpticalSortSettings> registry;

        /// <summary>
        /// Single-slot semaphore; the list itself is not thread-safe, and one registry is shared by
        /// every request for a tenant.
        /// </summary>
        private SemaphoreSlim SyncLock = new SemaphoreSlim(1, 1);

        public OpticalSortRegistry()
        {
            this.registry = [];
        }

        public void Register(OpticalSortSettings settings)
        {
            SyncLock.Wait();

            try
            {
                // Because && binds tighter than ||, this removes entries with the same connection
                // ID, or with the same portal and the same screen. Each connection and each
                // portal/screen pair therefore keeps at most one entry: registering connection B
                // on portal 1, screen 2 drops an earlier entry for connection A on that pair.
                registry.RemoveAll(item => item.ConnectionId.Equals(settings.ConnectionId)
                    || item.ScreenId.Equals(settings.ScreenId) && item.PortalId.Equals(settings.PortalId));

                registry.Add(settings);
            }
            finally
            {
                SyncLock.Release();
            }
        }

        public string? GetConnectionId(string portalId, string screenId)
        {
            // Reads under SyncLock, so it cannot run alongside a Register call.
            SyncLock.Wait();

            try
            {
                // Returns null when no connection is registered for this pair.
                return registry.FirstOrDefault(item => item.PortalId.Equals(portalId) && item.ScreenId.Equals(screenId))?.ConnectionId;
            }
            finally
            {
                SyncLock.Release();
            }
        }
    }

    /// <summary>
    /// Notifies an optical sort is performed (submitted results)
    /// </summary>
    public class OpticalSortResultNotification : INotification
    {
        public required string User { get; init; }

        public required IList<CriterionValue> Criteria { get; init; }
    }

    public class OpticalSortWorker
    {
        /// <summary>
        /// Optional; only SumbitResults uses it.
        /// </summary>
        private readonly IMediator? mediator;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IDalApports dal;

        public OpticalSortWorker(IDalApports dal, IMediator? mediator = null)
        {
            this.dal = dal;
            this.mediator = mediator;
        }

        /// <summary>
        /// The portal and screen are taken from the user's settings, not from the caller, so the
        /// entry follows the user's configured station.
        /// </summary>
        public async Task Register(string userName, string connectionId)
        {
            var handler = new OpticalSortHandler(dal);
            var (portalId, screenId) = await handler.GetUserParameters(userName);
            await handler.Register(new OpticalSortSettings()
            {
                UserName = userName,
                PortalId = portalId,
                ScreenId = screenId,
                ConnectionId = connectionId
            });
        }

        public async Task Trigger(string user, string paletteCode)
        {
            var handler = new OpticalSortHandler(dal);
            // Retrieve user's portal from settings
            var parameters = await handler.GetUserParameters(user);

            // int.Parse throws FormatException if the screen setting is not numeric.
            var model = new PortalTriggerModel()
            {
                PaletteCode = paletteCode,
                UserProfil = user,
                ScreenId = int.Parse(parameters.screenId)
            };

            var factory = new GatewayApiCallerFactory(dal);
            var caller = await factory.CreateAsync();

            // The portal ID goes into the route; the palette, user and screen travel in the JSON
            // body.
            var request = new BasicBodyRequest<PortalTriggerModel>($"tri_optique_portique/portiques/{parameters.portalId}/armements",
                model);

            var response = await caller.Post(request);

            // 409 is checked before the general 4xx range so it gets its own message instead of
            // the gateway's response text.
            if (response.StatusCode == System.Net.HttpStatusCode.Conflict)
            {
                Logger.Error("Optical portal is already triggered {PaletteCode}. Response is {HttpStatus}, {ResponseMessage}", paletteCode, response.StatusCode, response.Content);
                throw new BusinessException("Le portique est déjà déclenché");
            }

            // Any other 4xx passes the gateway's response content to the user as the business
            // error message.
            if (response.StatusCode >= System.Net.HttpStatusCode.BadRequest && response.StatusCode < System.Net.HttpStatusCode.InternalServerError)
            {
                Logger.Error("Optical portal cannot be triggered for palette {PaletteCode}. Response is {HttpStatus}, {ResponseMessage}", paletteCode, response.StatusCode, response.Content);
                throw new BusinessException(response.Content);
            }

            // Anything not in 200, 201 or 202 ends here, including 5xx and codes such as 204 or
            // 3xx.
            if (!response.StatusCode.IsOneOf([System.Net.HttpStatusCode.OK, System.Net.HttpStatusCode.Created, System.Net.HttpStatusCode.Accepted]))
            {
                Logger.Error("Failed to trigger optical portal for palette {PaletteCode}. Response is {HttpStatus}, {ResponseMessage}", paletteCode, response.StatusCode, response.Content);
                throw new ExternalApiException("Erreur lors de l'activation du portail");
            }
        }

        public async Task SumbitResults(OpticalSortResultModel model)
        {
            // The worker must have been built with a mediator; with none, this line throws.
            await mediator!.Publish(new OpticalSortResultNotification() { User = model.User, Criteria = model.Criteria });
        }
    }

    internal class PortalTriggerModel
    {
        /// <summary>
        /// The attributes set the JSON names sent to the gateway, which differ from the C# property
        /// names.
        /// </summary>
        [JsonPropertyName("paletteCode")]
        public string PaletteCode { get; set; } = default!;

        [JsonPropertyName("userProfil")]
        public string UserProfil { get; set; } = default!;

        [JsonPropertyName("ecranId")]
        public int ScreenId { get; set; } = default!;
    }
}
