using Id.Cuverie.Data.Entities.Manager.Base;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les données relatives aux critères qualité: pcritqu.
/// </summary>
public class QualityCriterionManager : AbstractManager<pcritqu, uint>, IQualityCriterionManager
{
    /// <summary>
    /// Quality criteria are keyed by NUMENR_XX; a null criterion gives key 0.
    /// </summary>
    public override uint GetKey(pcritqu? obj) => obj?.NUMENR_XX ?? 0;
}
