using CalreRex.Info.Model.Harvest;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.Harvest.Mediatr;

/// <summary>
/// Notification is raised whene a grape batch has been created
/// </summary>
public class GrapeBatchCreatedNotification : INotification
{
    /// <summary>
    /// Gets or inits the created batch
    /// </summary>
    public required GrapeBatchInfo Batch { get; init; }
}
