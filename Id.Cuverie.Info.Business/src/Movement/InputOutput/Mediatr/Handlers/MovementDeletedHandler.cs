/*
 * Handles the movement-deleted command by building a MovementInterfacesFacade from the injected
 * data access and queued background service, then passing it the deleted movement.
 */
using Id.Cuverie.Info.Business.Movement.Interfaces;
using Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Requests;
using Id.Cuverie.Data.Entities;
using Id.Service.WebApiCore.Hosting;
using Id.Common.Mediator;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Handlers;

public class MovementDeletedHandler : ICommandHandler<MovementDeletedRequest>
{
    private IDalCuverie dal;
    private QueuedHostedService queueService;


    public MovementDeletedHandler(IDalCuverie dal, QueuedHostedService queueService)
    {
        this.dal = dal;
        this.queueService = queueService;
    }


    /// <summary>
    /// A new facade is built for each command, so no facade state is kept from one deletion to the
    /// next.
    /// </summary>
    public async Task Handle(MovementDeletedRequest request, CancellationToken cancellationToken)
    {
        var interfaceFacade = new MovementInterfacesFacade(dal, queueService);
        await interfaceFacade.OnMovementDeletion(request.DeletedMovement);
    }
}
