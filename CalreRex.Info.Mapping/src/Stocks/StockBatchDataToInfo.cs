/*
 * Maps a plotstk stock batch row to a new StockBatchInfo, copying the code, labels, harvest year,
 * active flag, order and the creation and modification traces. The context is not used.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Stocks
{
    /// <summary>
    /// Represents a data to info agent
    /// </summary>
    public class StockBatchDataToInfo : AbstractGenericMapper<plotstk, StockBatchInfo>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override StockBatchInfo DoTransformation(plotstk source, IMappingContext context)
        {
            // Nature is stored as text and turned into StockNature by EnumHelper.ToEnum.
            // StockBatchInfoToData writes that column with EnumHelper.Description, so both calls
            // must agree on the text form.
            StockBatchInfo rslt = new()
            {
                Code = source.CODLOT_LS,
                Label = source.LIBLOT_LS,
                ShortLabel = source.LIBRED_LS,
                Nature = EnumHelper.ToEnum<StockNature>(source.NATURE_LS),
                HarvestYear = source.ANNEEV_LS,
                ActiveData = source.ACTIVE_XX,
                Order = (long)source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
            };

            return rslt;
        }

        #endregion
    }
}
