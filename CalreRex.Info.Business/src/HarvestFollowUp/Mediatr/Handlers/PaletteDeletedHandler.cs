using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine;
using CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using Id.Common.Mediator;
using Id.Service.WebApiCore.Hosting;

using Microsoft.Extensions.DependencyInjection;

using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Handlers
{
  /// <summary>
  /// Passes a deleted pallet to both external interfaces, in the same order as creation and update.
  /// </summary>
  public class PaletteDeletedHandler : INotificationHandler<PaletteDeletedNotification>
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
    /// Initializes a new instance of the <see cref="PaletteDeletedHandler" /> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public PaletteDeletedHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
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
    public async Task Handle(PaletteDeletedNotification notification, CancellationToken cancellationToken = default)
    {
      VinitecaInterfaceFacade vinit_it = new VinitecaInterfaceFacade(dal, queueService);
      // Runs before the intake ticket deletion; both go through the same keyed queue.
      await vinit_it.DeletePalette(notification.Palette);

      IntakeTicketInterfaceFacade intake_it = new IntakeTicketInterfaceFacade(dal, queueService);
      // The pallet from the notification is used as it stood when deleted.
      await intake_it.DeletePalette(notification.Palette);
    }
  }
}
