using CalreRex.Info.Model.Harvest;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.Harvest.Mediatr;

/// <summary>
/// Notification is raised whene a grape batch has been modified
/// </summary>
public class GrapeBatchModifiedNotification : INotification
{
    /// <summary>
    /// Gets or inits the older batch
    /// </summary>
    public required GrapeBatchInfo OldBatch { get; init; }

    /// <summary>
    /// Gets or inits the new batch
    /// </summary>
    public required GrapeBatchInfo NewBatch { get; init; }
}
