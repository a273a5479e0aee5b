/*
 * Loads quality criteria (pcritqu) and fills each one with its value rows (pcritva). Find builds
 * the criteria query from the options, wraps each row in QualityCriterionDetails, and then calls
 * FillCriterionValues. That method fetches all matching values in one sorted query and distributes
 * them in a single pass.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pcritqu">Quality Criteria</see>.
/// </summary>
public class QualityCriterionManager : AbstractManager<pcritqu, uint>, IQualityCriterionManager
{
    #region IQualityCriterionManager implementtion

    /// <see cref="IQualityCriterionManager.Find(ILanteNiaDal, FindOptions)"/>
    public async Task<IList<QualityCriterionDetails>> Find(ILanteNiaDal dal, FindOptions options)
    {
        IEfDal ct = (IEfDal)dal;

        // The inherited CreateObjectQuery applies the options to the criteria query, and each
        // result starts with only Criterion set.
        IList<QualityCriterionDetails> result = await this.CreateObjectQuery(dal, options).Select(crit => new QualityCriterionDetails { Criterion = crit }).ToListAsync();

        await this.FillCriterionValues(dal, result);

        return result;
    }

    /// <summary>
    /// This relies on the values arriving grouped by criterion code. It switches the target only
    /// when the code changes, which avoids a search for every value.
    /// </summary>
    private async Task FillCriterionValues(ILanteNiaDal dal, IList<QualityCriterionDetails> details)
    {
        IEfDal ct = (IEfDal)dal;

        IList<string> codes = details.Select(x => x.Criterion.CODCRQ_CQ).ToList();

        // The ordering by CODCRQ_CQ is what makes the grouping in the loop below work. Without it,
        // a criterion whose values were split apart would have its list reset and lose earlier
        // values.
        var act = ct.Context.Set<pcritva>().Where(values => codes.Contains(values.CODCRQ_CQ)).OrderBy(values => values.CODCRQ_CQ).ThenBy(values => values.ORDRES_XX).ThenBy(values => values.CODVAL_CQ);

        QualityCriterionDetails? current = null;

        foreach (pcritva val in await act.ToListAsync())
        {
            // With values A1, A2, B1, the search runs for A1 and B1 only. The result is A = [A1,
            // A2] and B = [B1].
            if (current == null || !current.Criterion.CODCRQ_CQ.Equals(val.CODCRQ_CQ))
            {
                current = details.FirstOrDefault(x => x.Criterion.CODCRQ_CQ.Equals(val.CODCRQ_CQ));

                // A value whose code has no loaded criterion is skipped.
                if (current == null) continue;

                // The list is replaced once per criterion code. Criteria with no values keep their
                // initial Values.
                current.Values = [];
            }

            current.Values.Add(val);
        }
    }

    #endregion

    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pcritqu? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        return "it.ORDRES_XX, it.CODCRQ_CQ";
    }

    #endregion ...
}
