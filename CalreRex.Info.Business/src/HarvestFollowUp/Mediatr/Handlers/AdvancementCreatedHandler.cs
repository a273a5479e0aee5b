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
  /// Handler for the AdvancementCreated notification
  /// </summary>
  public class AdvancementCreatedHandler : INotificationHandler<AdvancementCreatedNotification>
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
    /// Initializes a new instance of the <see cref="AdvancementCreatedHandler"/> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public AdvancementCreatedHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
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
    public async Task Handle(AdvancementCreatedNotification notification, CancellationToken cancellationToken = default)
    {
      // The facade is built per notification so it always uses the DAL of the current scope; it
      // gets the queue keyed "HarvestFollowUpPaletteInterface", shared with the palette and parcel
      // status handlers.
      var it = new AdvancementInterfaceFacade(dal, queueService);
      // Awaiting covers only what the facade does before it hands work to the queue; how the
      // record is passed on is decided inside OnAddedAdvancement.
      await it.OnAddedAdvancement(notification.Advancement);
    }
  }
}
