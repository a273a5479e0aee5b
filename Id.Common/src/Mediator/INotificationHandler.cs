namespace Id.Common.Mediator;

/// <summary>
/// Handles the notifications of one type.
/// </summary>
public interface INotificationHandler<in TNotification> : MediatR.INotificationHandler<TNotification>
    where TNotification : INotification
{
}
