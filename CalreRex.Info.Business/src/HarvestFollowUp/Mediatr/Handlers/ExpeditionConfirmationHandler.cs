using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Communication;
using CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine;
using CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Business.Parameters;
using Id.Common.Mediator;
using Id.Service.WebApiCore.Hosting;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using System;
using System.Threading;
using System.Threading.Tasks;


namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Handlers
{
  /// <summary>
  /// Handler for the expedition confirmation notification
  /// </summary>
  public class ExpeditionConfirmationHandler : INotificationHandler<PaletteSentNotification>
  {
    /// <summary>
    /// The DAL
    /// </summary>
    private IDalApports dal;

    /// <summary>
    /// The queue service
    /// </summary>
    private QueuedHostedService queueService;

    /// <summary>
    /// Initializes a new instance of the <see cref="ExpeditionConfirmationHandler"/> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public ExpeditionConfirmationHandler(IDalApports dal, [FromKeyedServices("Mail")] QueuedHostedService queueService)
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
    public Task Handle(PaletteSentNotification notification, CancellationToken cancellationToken = default)
    {
      // The tenant is cloned now because the queued work runs after this request scope, and its
      // DAL, are gone.
      var tenant = dal.Tenant.Clone() as BriroDor.Base.TenantInfo;

      // The returned task is not awaited: the handler only enqueues the work, so a failure while
      // notifying never reaches the code that published the notification.
      this.queueService.TaskQueue.QueueBackgroundWorkItemAsync(
      async cancelToken =>
      {
        // The background item opens its own DAL wrapper for the cloned tenant and disposes it when
        // done, instead of using the scoped DAL captured by the handler.
        using (var dal = BriroDor.Base.ManagerFactory.GetDalWrapper<IDalApports>(
            "DalApportsWrapper",
            tenant))
        {

          var notifier = new ExpeditionConfirmationNotifier(notification.Year, dal);

          // All pallet identifiers of the notification are passed in one call, for the year
          // carried by the notification.
          await notifier.NotifyExpedition(notification.PalettesIdentifiers);
        }
      });

      return Task.CompletedTask;
    }
  }
}
