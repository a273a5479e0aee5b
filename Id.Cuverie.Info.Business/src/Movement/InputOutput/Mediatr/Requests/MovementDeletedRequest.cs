/*
 * Command that carries the input/output movement that was deleted to its mediator handler.
 */
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Mediator;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Requests;

public class MovementDeletedRequest : ICommand
{
    public IoMovementInfo DeletedMovement { get; set; }


    public MovementDeletedRequest(IoMovementInfo deletedMovement)
    {
        DeletedMovement = deletedMovement;
    }
}
