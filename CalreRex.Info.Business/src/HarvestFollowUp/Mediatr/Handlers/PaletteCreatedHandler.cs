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
  /// Passes a newly created pallet to both external interfaces, the transport ticket one first,
  /// then the intake ticket one.
  /// </summary>
  public class PaletteCreatedHandler : INotificationHandler<PaletteCreatedNotification>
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
    /// Initializes a new instance of the <see cref="PaletteCreatedHandler" /> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public PaletteCreatedHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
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
    public async Task Handle(PaletteCreatedNotification notification, CancellationToken cancellationToken = default)
    {
      // Each facade checks on its own whether its interface is active, so one may send while the
      // other does nothing.
      VinitecaInterfaceFacade vinit_it = new VinitecaInterfaceFacade(dal, queueService);
      await vinit_it.SendPalette(notification.Palette);

      IntakeTicketInterfaceFacade intake_it = new IntakeTicketInterfaceFacade(dal, queueService);
      // No previous state is given, so the pallet is treated as new.
      await intake_it.SendPalette(notification.Palette);
    }
  }
}
