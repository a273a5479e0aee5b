/*
 * Handles the movement-created command by building a MovementInterfacesFacade from the injected
 * data access and queued background service, then handing it the created movement.
 */
using Id.Cuverie.Info.Business.Movement.Interfaces;
using Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Requests;
using Id.Cuverie.Data.Entities;
using Id.Service.WebApiCore.Hosting;
using Id.Common.Mediator;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Handlers;

public class MovementCreatedHandler : ICommandHandler<MovementCreatedRequest>
{
    private IDalCuverie dal;
    private QueuedHostedService queueService;


    public MovementCreatedHandler(IDalCuverie dal, QueuedHostedService queueService)
    {
        this.dal = dal;
        this.queueService = queueService;
    }


    /// <summary>
    /// A new facade is built on every call, so no facade state is kept between commands.
    /// </summary>
    public async Task Handle(MovementCreatedRequest request, CancellationToken cancellationToken)
    {
        var interfaceFacade = new MovementInterfacesFacade(dal, queueService);
        await interfaceFacade.OnMovementCreation(request.Movement);
    }
}
