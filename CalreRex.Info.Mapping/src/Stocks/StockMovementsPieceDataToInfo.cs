/*
 * Maps a Piece to a StockMovementsPiece. The Piece holds a pmvtent header in Bill and a list of
 * MovementLine. The header columns are copied first, then each line is delegated to the
 * MovementLine-to-StockMovementInfo mapper obtained from MapperFactory.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks
{
    /// <summary>
    /// Represents a data to info agent
    /// </summary>
    public class StockMovementsPieceDataToInfo : AbstractGenericMapper<Piece, StockMovementsPiece>
    {
        protected override StockMovementsPiece DoTransformation(Piece source, IMappingContext context)
        {
            // DATMVT_ME becomes a DateTime at midnight through
            // DateOnly.ToDateTime(TimeOnly.MinValue), with DateTimeKind.Unspecified.
            StockMovementsPiece rslt = new()
            {
                Identifier = source.Bill.IDTMVT_ME,
                Company = source.Bill.CODSOC_SO,
                DocumentType = source.Bill.CODTYP_CS,
                DocumentNumber = source.Bill.NUMERO_ME,
                StockType = source.Bill.TYPSTK_ME,
                Deposit = source.Bill.CODCEN_CN,
                Model = source.Bill.CODMOD_MS,
                Label = source.Bill.LIBMVT_ME,
                MovementDate = source.Bill.DATMVT_ME.ToDateTime(TimeOnly.MinValue),
                ExternalIdentifier = source.Bill.EXTIDT_ME,
                CreationTrace = source.Bill.QCREAT_XX,
                ModificationTrace = source.Bill.QMODIF_XX,
            };

            // Movements is assigned only when there is at least one line. For a null or empty
            // Lines it keeps whatever StockMovementsPiece initializes it to.
            if (source.Lines is not null && source.Lines.Count > 0)
            {
                rslt.Movements = [];

                IGenericMapper<MovementLine, StockMovementInfo> sub = new MapperFactory().GetMapper<MovementLine, StockMovementInfo>(true);

                foreach (var l in source.Lines)
                {
                    // Each line is mapped with the same context as the header and appended in the
                    // order of Lines.
                    rslt.Movements.Add(sub.Transform(l, context));
                }
            }

            return rslt;
        }
    }
}
