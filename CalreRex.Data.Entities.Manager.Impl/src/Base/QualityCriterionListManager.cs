/*
 * Manages quality criterion value rows (pcritva), keyed by NUMENR_XX and sorted so that all values
 * of one criterion come together.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pcritva">Quality Criterion Value</see>.
/// </summary>
public class QualityCriterionListManager : AbstractManager<pcritva, uint>, IQualityCriterionListManager
{
    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pcritva? obj)
    {
        // A null value yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        // The criterion code comes first, so each criterion's values are contiguous, then ordered
        // by ORDRES_XX and by value code.
        return "it.CODCRQ_CQ, it.ORDRES_XX, it.CODVAL_CQ";
    }

    #endregion ...
}
