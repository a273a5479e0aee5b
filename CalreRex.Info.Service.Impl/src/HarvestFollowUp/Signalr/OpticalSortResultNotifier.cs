/*
 * Delivers an optical sort result to the SignalR connection of the user named in the notification.
 * It looks up that user's connection id through OpticalSortHandler, serializes only the
 * notification's criteria to JSON, and sends them as a ResultsNotification. A missing connection
 * id or client proxy raises OpticalSortException instead.
 */
using System.Text.Json;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Common.Info.Business.Service.Notifications;
using Id.Common.Serialization;
using Microsoft.AspNetCore.SignalR;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp.Signalr;

public class OpticalSortResultNotifier : INotifier<OpticalSortResultNotification>
{
    /// <summary>
    /// Shared, static serializer settings: null properties are left out of the JSON, and type
    /// metadata comes from CustomTypeInfoResolver.
    /// </summary>
    public static readonly JsonSerializerOptions DefaultJsonSettings = new()
    {
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
        TypeInfoResolver = CustomTypeInfoResolver.Default
    };
    private readonly IHubContext<OpticalSortNotificationHub> hub;

    // Access to DAL
    private readonly IDalApports dal;

    public OpticalSortResultNotifier(IDalApports dal, IHubContext<OpticalSortNotificationHub> hub)
    {
        this.dal = dal;
        this.hub = hub;
    }

    public async Task Send(OpticalSortResultNotification notification,
        CancellationToken cancellationToken = default(CancellationToken))
    {
        var handler = new OpticalSortHandler(dal);
        // A new OpticalSortHandler is created for every send, on the injected DAL.
        var connectionId = await handler.GetConnectionId(notification.User);
        
        if (string.IsNullOrEmpty(connectionId))
        {
            throw new OpticalSortException("Aucune connexion pour l'utilisateur " + notification.User);
        }

        var clientProxy = hub.Clients.Client(connectionId);

        if (clientProxy == null)
        {
            throw new OpticalSortException("Client connection is no more available");
        }

        // The criteria list is serialized to a string first, so the client receives JSON text as
        // the argument rather than an object.
        var serializedNotification = JsonSerializer.Serialize<IList<CriterionValue>>(notification.Criteria, DefaultJsonSettings);

        await clientProxy.SendAsync("ResultsNotification", serializedNotification, cancellationToken);
    }
}
