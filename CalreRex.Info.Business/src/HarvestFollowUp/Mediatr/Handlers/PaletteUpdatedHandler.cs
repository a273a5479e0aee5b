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
  /// Handler for PaletteUpdatedNotification
  /// </summary>
  public class PaletteUpdatedHandler : INotificationHandler<PaletteUpdatedNotification>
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
    /// Initializes a new instance of the <see cref="PaletteUpdatedHandler" /> class.
    /// </summary>
    /// <param name="dal">The DAL.</param>
    /// <param name="queueService">The queue service.</param>
    public PaletteUpdatedHandler(IDalApports dal, [FromKeyedServices("HarvestFollowUpPaletteInterface")] QueuedHostedService queueService)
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
    public async Task Handle(PaletteUpdatedNotification notification, CancellationToken cancellationToken = default)
    {
      // Old and new states go to both facades so each can decide on its own whether the change
      // matters to its target.
      VinitecaInterfaceFacade vinit_it = new VinitecaInterfaceFacade(dal, queueService);
      await vinit_it.SendPalette(notification.NewPalette, notification.OldPalette);

      IntakeTicketInterfaceFacade intake_it = new IntakeTicketInterfaceFacade(dal, queueService);
      // The intake ticket interface gets the same pair of states as the transport ticket
      // interface.
      await intake_it.SendPalette(notification.NewPalette, notification.OldPalette);
    }
  }
}
