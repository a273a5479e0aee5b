/*
 * Command that carries both the updated movement and its earlier state, so the handler can act on
 * the change.
 */
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Mediator;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Requests;

public class MovementUpdatedRequest : ICommand
{
    public IoMovementInfo Movement { get; set; }
    public IoMovementInfo Previous { get; set; }


    public MovementUpdatedRequest(IoMovementInfo movement, IoMovementInfo previous)
    {
        Movement = movement;
        Previous = previous;
    }
}
