/*
 * Restricts a modeta manager to the rows whose TYPETA_MO equals a type code fixed by each
 * subclass, so one table backs several model kinds; records are keyed by NUMENR_XX.
 */
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire de base pour les modèles d'état filtrés par type: modeta.
/// </summary>
public abstract class AbstractFusionReportManager : AbstractManager<modeta, uint>, IFusionReportManager
{
    /// <summary>
    /// Value compared with TYPETA_MO in the mandatory criterion below.
    /// </summary>
    public string EntityName { get; protected set; }

    /// <summary>
    /// Subclasses pass their fixed code, such as "NOTCIT" for cistern notification models.
    /// </summary>
    protected AbstractFusionReportManager(string entityName)
    {
        EntityName = entityName;
    }

    /// <summary>
    /// Null input gives key 0 instead of throwing.
    /// </summary>
    public override uint GetKey(modeta? obj) => obj?.NUMENR_XX ?? 0;

    /// <summary>
    /// With EntityName "NOTCIT", only modeta rows whose TYPETA_MO is "NOTCIT" match.
    /// </summary>
    protected override IQueryCriterion GetMandatoryCriterion() => Criteria.Equals(nameof(modeta.TYPETA_MO), EntityName);
}
