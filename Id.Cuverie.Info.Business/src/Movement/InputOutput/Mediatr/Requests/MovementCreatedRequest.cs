/*
 * Command that carries a newly created input/output movement to its mediator handler.
 */
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Mediator;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Mediatr.Requests;

public class MovementCreatedRequest : ICommand
{
    public IoMovementInfo Movement { get; set; }


    public MovementCreatedRequest(IoMovementInfo movement)
    {
        Movement = movement;
    }
}
