namespace Id.Common.Mediator;

/// <summary>
/// A request sent to the single ICommandHandler of its type.
/// </summary>
public interface ICommand : MediatR.IRequest
{
}
