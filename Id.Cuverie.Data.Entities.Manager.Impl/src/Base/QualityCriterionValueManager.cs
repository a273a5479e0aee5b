using Id.Cuverie.Data.Entities.Manager.Base;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les données relatives aux valeurs des critères qualité: pcritva.
/// </summary>
public class QualityCriterionValueManager : AbstractManager<pcritva, uint>, IQualityCriterionValueManager
{
    /// <summary>
    /// Criterion values are keyed by NUMENR_XX; a null value gives key 0.
    /// </summary>
    public override uint GetKey(pcritva? obj) => obj?.NUMENR_XX ?? 0;
}
