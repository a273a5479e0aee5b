namespace Id.Common.Mediator;

/// <summary>
/// Sends commands to their handler and publishes notifications to every handler, through MediatR.
/// </summary>
public interface IMediator : MediatR.IMediator
{
}
