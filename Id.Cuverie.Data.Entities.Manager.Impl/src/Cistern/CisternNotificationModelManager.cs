using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Impl.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour les données des modèles de notification des citernes: modeta.
/// </summary>
public class CisternNotificationModelManager : AbstractFusionReportManager, ICisternNotificationModelManager
{
    /// <summary>
    /// "NOTCIT" is matched against TYPETA_MO, so only modeta rows of that type are queried.
    /// </summary>
    public CisternNotificationModelManager() : base("NOTCIT")
    {
    }
}
