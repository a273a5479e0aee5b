using CalreRex.Info.Model.Harvest;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.Harvest.BatchAnnouncement;

/// <summary>
/// Notification raised when a batch announcement is submitted for a weighing machine, a center
/// and a user.
/// </summary>
public class BatchAnnouncementNotification : INotification
{
    public string WeighingMachine { get; init; }

    public string Center { get; init; }

    public string User { get; init; }

    public BatchAnnouncementNotificationModel BatchAnnouncement { get; init; }
}
