using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.BatchAnnouncement;
using Id.Common.Info.Business.Service.Notifications;
using Id.Common.Serialization;
using Microsoft.AspNetCore.SignalR;
using System.Text.Json;

namespace CalreRex.Info.Service.Impl.Harvest.Signalr;

/// <summary>
/// Batch announcement SignalR Notifier
/// </summary>
public class BatchAnnouncementNotifier : INotifier<BatchAnnouncementNotification>
{
    /// <summary>
    /// Default json settings
    /// </summary>
    /// <remarks>
    /// - Don't include null properties
    /// - Inlcude polymorphism support
    /// </remarks>
    public readonly static JsonSerializerOptions DefaultJsonSettings = new JsonSerializerOptions
    {
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
        TypeInfoResolver = CustomTypeInfoResolver.Default
    };

    /// <summary>
    /// Database connection
    /// </summary>
    private readonly IDalApports dal;
    /// <summary>
    /// Web socket hub
    /// </summary>
    private readonly IHubContext<BatchAnnouncementNotificationHub> hub;

    /// <summary>Initializes a new instance of the <see cref="BatchAnnouncementNotifier" /> class.</summary>
    /// <param name="dal">database connection interface</param>
    /// <param name="hub">Web socket hub</param>
    public BatchAnnouncementNotifier(
        IDalApports dal,
        IHubContext<BatchAnnouncementNotificationHub> hub)
    {
        this.dal = dal;
        this.hub = hub;
    }

    /// <summary>
    /// Send batch announcement to client selection by 
    /// </summary>
    /// <param name="notification">Batch announcement notification</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Task</returns>
    public async Task Send(BatchAnnouncementNotification notification, CancellationToken cancellationToken = default)
    {
        var handler = new BatchAnnouncementHandler(this.dal);
        // Connection ids are fetched through the data access layer on every send, never cached
        // here.
        var connectionIds = await handler.GetConnectionsId(notification.WeighingMachine, notification.Center, notification.User);
        // When no connection matches, an exception is thrown only if a user or weighing machine
        // was given; otherwise the send goes ahead with the empty list.
        if (connectionIds.Count == 0)
        {
            // The full user/machine/center check must come first, since the user-only branch would
            // also match it and hide the fuller message.
            if (!string.IsNullOrEmpty(notification.WeighingMachine) && !string.IsNullOrEmpty(notification.Center) && !string.IsNullOrEmpty(notification.User))
            {
                throw new BatchAnnouncementException($"Aucune connexion pour l'ensemble utilisateur/balance/centre : {notification.User}/{notification.WeighingMachine}/{notification.Center}");
            }
            else if (!string.IsNullOrEmpty(notification.User))
            {
                throw new BatchAnnouncementException($"Aucune connexion pour l'utilisateur {notification.User}");
            }
            else if (!string.IsNullOrEmpty(notification.WeighingMachine))
            {
                throw new BatchAnnouncementException($"Aucune connexion pour la balance {notification.WeighingMachine}");
            }
        }

        var clientProxy = this.hub.Clients.Clients(connectionIds);
        if (clientProxy == null) 
        {
            throw new BatchAnnouncementException($"Client connection is no more available");
        }

        // The payload is sent as a JSON string, not an object, so clients parse it themselves;
        // null properties are omitted and the custom resolver handles polymorphic types.
        var json = JsonSerializer.Serialize(notification.BatchAnnouncement, DefaultJsonSettings);
        await clientProxy.SendAsync("DisplayBatchAnnouncement", json, cancellationToken);
    }
}
