/*
 * Marker contract that inherits IFusionReportManager unchanged and adds no members.
 */
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface ILoadingTicketModelManager : IFusionReportManager
{
}
