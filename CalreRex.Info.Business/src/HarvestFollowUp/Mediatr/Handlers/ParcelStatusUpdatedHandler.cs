using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using Id.Common.Mediator;
using Id.Service.WebApiCore.Hosting;

using Microsoft.Extensions.DependencyInjection;

using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Handlers
{
  /// <summary>
  /// Handler for the ParcelStatusUpdated notification.
  /// </summary>
  public class ParcelStatusUpdatedHandler : INotificationHandler<ParcelStatusUpdatedNotification>
  {
    /// <summary>
    /// The DAL.
    /// </summary>
    private readonly IDalApports dal;

    /// <summary>
    /// The queue service.
    /// </summary>
    private readonly QueuedHostedService queueService;

    /// <summary>
    /// Initializes a new instance of the <see cref="ParcelStatusUpdatedHandler"/> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public ParcelStatusUpdatedHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
    {
      this.dal = dal;
      this.queueService = queueService;
    }

    /// <summary>
    /// Handles the specified notification.
    /// </summary>
    /// <param name="notification">The notification.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>
    /// A Task returns void that represents the asynchronous operation.
    /// </returns>
    public async Task Handle(ParcelStatusUpdatedNotification notification, CancellationToken cancellationToken = default)
    {
      // Parcel status changes go through the same progress facade and keyed queue as progress
      // records.
      var it = new AdvancementInterfaceFacade(dal, queueService);
      await it.OnUpdatedStatus(notification.Status);
    }
  }
}
