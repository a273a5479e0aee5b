/*
 * Handles stock batches as StockBatchInfo mapped to plotstk rows through the base worker. Saves
 * are checked by StockBatchValidator. Deletion is checked against particl, pmvtdet and pdemtir
 * rows that still reference the batch code.
 */
using CalreRex.Info.Model.Stocks;
using Id.Service;
using Id.Service.Base;
using Id.Common.Info.Business.Worker;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Validation;

namespace CalreRex.Info.Business.Stocks;

public class StockBatchWorker : BasicApportsDataWorker<StockBatchInfo, plotstk>
{
    public StockBatchWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
    {
        OptionName = "PS_LOTSTK";
        ApplicationName = "VITPRE";
    }

    protected override IAsyncValidator<StockBatchInfo> GetValidator(UpdateContext updateContext)
    {
        // A null updateContext, or one without a previous object, passes null, so the validator
        // treats the batch as new and runs the uniqueness check.
        return new StockBatchValidator(dal, updateContext?.PreviousObject);
    }

    protected override IAsyncValidator<StockBatchInfo> GetDeletionValidator()
    {
        return new FuncAsyncValidator<StockBatchInfo>(async (obj, result) =>
        {
            // The shared context carries the result, the tested batch, the message template and
            // the column name reported for every reference check below.
            var context = new ConstraintConditionContext<StockBatchInfo>
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "Le lot est utilisé dans {0}",
                ColumnName = nameof(StockBatchInfo.Code)
            };
            // Articles can reference a batch in either of two columns, so both are given as
            // candidate keys compared with Code.
            await ConstraintConditionAsync<particl>(context, "les articles",
                (new KeyCandidates(new[]
                {
                    ParticlFields.LOTPHY_AR, ParticlFields.LOTDRT_AR
                }), x => x.Code));
            await ConstraintConditionAsync<pmvtdet>(context, "les mouvements",
                (PmvtdetFields.CODLOT_LS, x => x.Code));
            await ConstraintConditionAsync<pdemtir>(context, "les demandes de tirage",
                (PdemtirFields.CODLOT_LS, x => x.Code));
        });
    }
}
