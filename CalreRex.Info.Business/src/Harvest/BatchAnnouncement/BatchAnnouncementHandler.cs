using CalreRex.Data.Entities;
using System.Collections.Concurrent;

namespace CalreRex.Info.Business.Harvest.BatchAnnouncement;

/// <summary>
/// Keeps, per tenant, the web socket connections registered for a weighing machine, a center and
/// a user.
/// </summary>
public class BatchAnnouncementHandler(IDalApports dal)
{
    private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, BatchAnnouncementSettings>> Registry = new();

    private ConcurrentDictionary<string, BatchAnnouncementSettings> Connections =>
        Registry.GetOrAdd(dal.Tenant?.Name ?? string.Empty, _ => new());

    /// <summary>
    /// A connection registered again replaces its former settings.
    /// </summary>
    public Task Register(BatchAnnouncementSettings settings)
    {
        Connections[settings.ConnectionId] = settings;
        return Task.CompletedTask;
    }

    /// <summary>
    /// The connections matching every criterion given; an empty criterion matches all.
    /// </summary>
    public Task<IList<string>> GetConnectionsId(string machine, string center, string userName)
    {
        IList<string> result = Connections.Values
            .Where(x => (string.IsNullOrEmpty(machine) || machine.Equals(x.WeighingMachineId))
                && (string.IsNullOrEmpty(center) || center.Equals(x.Center))
                && (string.IsNullOrEmpty(userName) || userName.Equals(x.UserName)))
            .Select(x => x.ConnectionId)
            .ToList();
        return Task.FromResult(result);
    }
}
