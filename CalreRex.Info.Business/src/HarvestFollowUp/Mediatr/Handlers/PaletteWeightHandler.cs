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
  /// Handler for PaletteWeighingNotification
  /// </summary>
  public class PaletteWeightHandler : INotificationHandler<PaletteWeighingNotification>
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
    /// Initializes a new instance of the <see cref="PaletteWeightHandler" /> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public PaletteWeightHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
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
    public async Task Handle(PaletteWeighingNotification notification, CancellationToken cancellationToken = default)
    {
      // The weighing is sent to the transport ticket interface; the intake side receives the whole
      // pallet again.
      VinitecaInterfaceFacade vinit_it = new VinitecaInterfaceFacade(dal, queueService);
      await vinit_it.SendWeight(notification.Palette, notification.WeighingInformations);

      IntakeTicketInterfaceFacade intake_it = new IntakeTicketInterfaceFacade(dal, queueService);
      // No previous state is passed, so the intake facade sees the pallet as new after each
      // weighing.
      await intake_it.SendPalette(notification.Palette);
    }
  }
}
