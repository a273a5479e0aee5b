/*
 * Binds AbstractFusionReportManager to the fixed code "BCU" through a parameterless constructor,
 * so all behaviour comes from that base class.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public class LoadingTicketModelManager: AbstractFusionReportManager, ILoadingTicketModelManager
{
    public LoadingTicketModelManager() : base("BCU") { }
}
