namespace CalreRex.Info.Business.Harvest.BatchAnnouncement;

/// <summary>
/// A batch announcement could not be delivered.
/// </summary>
public class BatchAnnouncementException(string message) : Exception(message)
{
}
