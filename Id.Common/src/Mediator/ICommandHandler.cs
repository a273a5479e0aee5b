namespace Id.Common.Mediator;

/// <summary>
/// Handles the commands of one type.
/// </summary>
public interface ICommandHandler<in TCommand> : MediatR.IRequestHandler<TCommand>
    where TCommand : ICommand
{
}
