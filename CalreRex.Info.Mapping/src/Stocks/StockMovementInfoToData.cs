/*
 * Builds a new MovementLine around a fresh pmvtdet from a StockMovementInfo. Unlike the
 * update-aware mappers, it ignores the context and always creates the entity. The text fields pass
 * through HandleString before they are stored.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks
{
    /// <summary>
    /// Represents an info to data agent
    /// </summary>
    public class StockMovementInfoToData : AbstractGenericMapper<StockMovementInfo, MovementLine>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override MovementLine DoTransformation(StockMovementInfo source, IMappingContext context)
        {
            // A null ExternalLingeNumber is stored as 0. After a round trip through
            // StockMovementDataToInfo, a missing external line number and an explicit 0 therefore
            // look the same. The quantity becomes a double and may lose decimal digits.
            MovementLine rslt = new()
            {
                Ligne = new pmvtdet
                {
                    IDTDET_MD = source.Identifier.HandleString(),
                    IDTMVT_ME = source.BillIdentifier.HandleString(),
                    NUMLIG_MD = source.LineNumber,
                    CODCEN_CN = source.Deposit.HandleString(),
                    CODART_AR = source.Article.HandleString(),
                    CODTIE_TI = source.Harvester.HandleString(),
                    CODEMP_EM = source.Location.HandleString(),
                    CODLOT_LS = source.Batch.HandleString(),
                    ANNEEV_MD = source.Year.HandleString(),
                    CODCMV_CM = source.MovementCode.HandleString(),
                    QUANTI_MD = (double)source.Quantity,
                    EXTNLI_MD = source.ExternalLingeNumber ?? 0,
                    CODCLI_MD = source.ShippingClientCode.HandleString(),
                    NOMCLI_MD = source.ShippingClientName.HandleString()
                }
            };

            return rslt;
        }

        #endregion
    }
}
