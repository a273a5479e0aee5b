/*
 * Report key whose constructor fixes its code to "BCU".
 */
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class LoadingTicketModelPk : AbstractFusionReportPk
{
    public LoadingTicketModelPk() : base("BCU")
    {
    }
}
