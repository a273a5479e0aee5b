using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les manager de tablée standard existant partout sur les fiches techniques au vin ect.
/// </summary>
public abstract class AbstractTabledManager : AbstractManager<tabled, uint>, ITabledManager
{
    public string EntityName { get; protected set; }

    /// <summary>
    /// The name given here becomes the CODTAB_TB value that every query of the subclass is filtered
    /// on.
    /// </summary>
    protected AbstractTabledManager(string entityName)
    {
        EntityName = entityName;
    }

    public override uint GetKey(tabled? obj) => obj?.NUMENR_XX ?? 0;

    /// <summary>
    /// Each query is restricted to tabled rows whose CODTAB_TB equals EntityName, so each subclass
    /// only reads its own code's rows.
    /// </summary>
    protected override IQueryCriterion GetMandatoryCriterion() => Criteria.Equals(nameof(tabled.CODTAB_TB), EntityName);
}
