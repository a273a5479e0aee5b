/*
 * Writes a StockBatchInfo into a plotstk row. It reuses the entity from an
 * UpdateMappingContext<plotstk> or creates one keyed by the batch code, then overwrites the
 * descriptive columns.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;
using Id.Common.Tools;
using CalreRex.Common.Tools.Common;

namespace CalreRex.Info.Mapping.Stocks
{
    public class StockBatchInfoToData : AbstractGenericMapper<StockBatchInfo, plotstk>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override plotstk DoTransformation(StockBatchInfo source, IMappingContext context)
        {
            UpdateMappingContext<plotstk> uContext = context as UpdateMappingContext<plotstk>;
            // Only a new row receives the code and a creation trace from Utils.GetTrace. An
            // updated row keeps its stored code and creation trace whatever the info holds.
            plotstk rslt = uContext != null
                ? uContext.Data
                : new plotstk { CODLOT_LS = source.Code, QCREAT_XX = Utils.GetTrace() };

            rslt.LIBLOT_LS = source.Label;
            rslt.LIBRED_LS = source.ShortLabel;
            rslt.NATURE_LS = EnumHelper.Description(source.Nature);
            rslt.ANNEEV_LS = source.HarvestYear;
            rslt.ACTIVE_XX = source.ActiveData;
            // The modification trace is refreshed on every call, including the one that creates
            // the row.
            rslt.QMODIF_XX = Utils.GetTrace();

            return rslt;
        }

        #endregion
    }
}
