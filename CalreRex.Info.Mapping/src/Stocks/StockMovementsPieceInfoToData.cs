/*
 * Rebuilds a Piece from a StockMovementsPiece: a new pmvtent header from the piece fields, plus
 * lines produced by MapperFacade.MapList from StockMovementInfo to MovementLine. The context is
 * only forwarded to the line mapping. No existing entity is reused.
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
    public class StockMovementsPieceInfoToData : AbstractGenericMapper<StockMovementsPiece, Piece>
    {
        protected override Piece DoTransformation(StockMovementsPiece source, IMappingContext context)
        {
            // The creation and modification traces are copied from the info rather than
            // regenerated, unlike the stock batch and surface mappers. MovementDate is converted
            // through MappingTools.ToDateOnly.
            Piece rslt = new()
            {
                Bill = new pmvtent
                {
                    IDTMVT_ME = source.Identifier,
                    CODSOC_SO = source.Company,
                    CODCEN_CN = source.Deposit,
                    CODMOD_MS = source.Model,
                    LIBMVT_ME = source.Label,
                    DATMVT_ME = MappingTools.ToDateOnly(source.MovementDate),
                    EXTIDT_ME = source.ExternalIdentifier,
                    TYPSTK_ME = source.StockType,
                    CODTYP_CS = source.DocumentType,
                    NUMERO_ME = source.DocumentNumber,
                    QCREAT_XX = source.CreationTrace,
                    QMODIF_XX = source.ModificationTrace,
                },
                Lines = MapperFacade.MapList<StockMovementInfo, MovementLine>(source.Movements, context),
            };

            return rslt;
        }
    }
}
