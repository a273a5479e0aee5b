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
  /// Handler for the AdvancementUpdated notification
  /// </summary>
  public class AdvancementUpdatedHandler : INotificationHandler<AdvancementUpdatedNotification>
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
    /// Initializes a new instance of the <see cref="AdvancementUpdatedHandler"/> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public AdvancementUpdatedHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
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
    public async Task Handle(AdvancementUpdatedNotification notification, CancellationToken cancellationToken = default)
    {
      // Built per call with the injected DAL and the keyed palette interface queue, like the
      // creation and deletion handlers.
      var it = new AdvancementInterfaceFacade(dal, queueService);
      // Both states are passed so the facade can compare them and skip sending when nothing
      // relevant changed.
      await it.OnUpdatedAdvancement(notification.Advancement, notification.PreviousAdvancement);
    }
  }
}
