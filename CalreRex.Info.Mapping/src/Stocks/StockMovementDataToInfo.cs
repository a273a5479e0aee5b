/*
 * Flattens a MovementLine, whose data lives in its Ligne entity, into a new StockMovementInfo
 * without using the context. source.Ligne must be non-null, or the initializer throws
 * NullReferenceException on its first member access.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks
{
    /// <summary>
    /// Represents a data to info agent
    /// </summary>
    public class StockMovementDataToInfo : AbstractGenericMapper<MovementLine, StockMovementInfo>
    {
        protected override StockMovementInfo DoTransformation(MovementLine source, IMappingContext context)
        {
            // QUANTI_MD is converted from double to decimal. That conversion throws
            // OverflowException for NaN, infinity or magnitudes beyond the decimal range.
            return new StockMovementInfo
            {
                Identifier = source.Ligne.IDTDET_MD,
                BillIdentifier = source.Ligne.IDTMVT_ME,
                LineNumber = source.Ligne.NUMLIG_MD,
                MovementCode = source.Ligne.CODCMV_CM,
                Deposit = source.Ligne.CODCEN_CN,
                Location = source.Ligne.CODEMP_EM,
                Harvester = source.Ligne.CODTIE_TI,
                Article = source.Ligne.CODART_AR,
                Batch = source.Ligne.CODLOT_LS,
                Year = source.Ligne.ANNEEV_MD,
                Quantity = (decimal)source.Ligne.QUANTI_MD,
                ExternalLingeNumber = source.Ligne.EXTNLI_MD,
                ShippingClientCode = source.Ligne.CODCLI_MD,
                ShippingClientName = source.Ligne.NOMCLI_MD
            };
        }
    }
}
