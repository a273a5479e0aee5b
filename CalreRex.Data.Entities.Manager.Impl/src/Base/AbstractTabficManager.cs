using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Query.Criteria;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// This is a base manager to access generic "TABFIC" tables.
/// </summary>
public abstract class AbstractTabficManager : AbstractManager<ptabfic, uint>, ITabficManager
{
    #region protected properties ......

    /// <summary>
    /// Name of the entities in the "TABFIC" tables managed by this manager.
    /// </summary>
    public string EntityName { get; protected set; }

    #endregion ...

    protected AbstractTabficManager(string? entityName)
    {
        // A null name is stored as given and then used in the mandatory criterion.
        this.EntityName = entityName!;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(ptabfic? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetMandatoryCriterion"/>
    protected override IQueryCriterion? GetMandatoryCriterion()
    {
        // Rows of the shared table are filtered to this manager's entity name.
        return Criteria.Equals("CODTAB_GT", this.EntityName);
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        // Sorted by ordering number, then by data code for ties.
        return "it.ORDRES_XX, it.CODDON_GT";
    }
}
