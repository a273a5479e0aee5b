/*
 * Fusion report key fixed to the NOTCIT template type, so its predicate matches only modeta rows
 * of that type.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    public class CisternNotificationModelPk : FusionReportManagerPk
    {
        public CisternNotificationModelPk() : base("NOTCIT")
        {
        }
    }
}
