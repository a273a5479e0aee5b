/*
 * Handles the movement-updated command by building a MovementInterfacesFacade from the injected
 * data access and queued background service, then passing it the new and the previous movement.
 */
using Id.Cuverie.Info.Business.Movement.Interfaces;
using Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Requests;
using Id.Cuverie.Data.Entities;
using Id.Service.WebApiCore.Hosting;
using Id.Common.Mediator;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Handlers;

public class MovementUpdatedHandler : ICommandHandler<MovementUpdatedRequest>
{
    private IDalCuverie dal;
    private QueuedHostedService queueService;


    public MovementUpdatedHandler(IDalCuverie dal, QueuedHostedService queueService)
    {
        this.dal = dal;
        this.queueService = queueService;
    }


    /// <summary>
    /// The argument order is the new state first and the previous one second, matching the
    /// request's properties.
    /// </summary>
    public async Task Handle(MovementUpdatedRequest request, CancellationToken cancellationToken)
    {
        var interfaceFacade = new MovementInterfacesFacade(dal, queueService);
        await interfaceFacade.OnMovementUpdate(request.Movement, request.Previous);
    }
}
