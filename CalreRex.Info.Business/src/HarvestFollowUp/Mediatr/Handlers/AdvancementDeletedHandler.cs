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
  /// Handler for the AdvancementDeleted notification
  /// </summary>
  public class AdvancementDeletedHandler : INotificationHandler<AdvancementDeletedNotification>
  {
    /// <summary>
    /// The DAL
    /// </summary>
    private readonly IDalApports dal;

    /// <summary>
    /// The queue service
    /// </summary>
    private readonly QueuedHostedService queueService;

    /// <summary>
    /// Initializes a new instance of the <see cref="AdvancementDeletedHandler"/> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public AdvancementDeletedHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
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
    public async Task Handle(AdvancementDeletedNotification notification, CancellationToken cancellationToken = default)
    {
      // A deletion goes through the same facade and keyed queue as creation and update, so work
      // queued for one progress record keeps to the shared queue order.
      var it = new AdvancementInterfaceFacade(dal, queueService);
      // The deleted record is passed as it was in the notification; it may no longer be found in
      // the database when the facade reads it.
      await it.OnDeletedAdvancement(notification.Advancement);
    }
  }
}
