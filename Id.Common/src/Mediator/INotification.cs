namespace Id.Common.Mediator;

/// <summary>
/// An event published to every INotificationHandler of its type.
/// </summary>
public interface INotification : MediatR.INotification
{
}
