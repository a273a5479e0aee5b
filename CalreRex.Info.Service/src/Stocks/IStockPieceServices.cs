/*
 * Declares the operations on stock movement pieces. SubmitPiece returns a string identifier, and
 * the update, validate, delete and get calls take that identifier to address the piece.
 */
using System.Threading.Tasks;
using CalreRex.Info.Model.Stocks;
using Id.Service.Base;

namespace CalreRex.Info.Service.Stocks;

public interface IStockPieceServices : IService
{
	Task<string> SubmitPiece(StockMovementsPiece piece);

	Task UpdatePiece(string idt, StockMovementsPiece piece);

	/// <summary>
	/// Callers that leave out idtType get StockIdentifierType.Current. The WithIdentifier variants
	/// take a single StockPieceIdentifier instead of a string and a type.
	/// </summary>
	Task ValidatePiece(string idt, StockIdentifierType idtType = StockIdentifierType.Current);

	Task ValidatePieceWithIdentifier(StockPieceIdentifier idt);

	Task DeletePiece(string idt, StockIdentifierType idtType = StockIdentifierType.Current);

	Task DeletePieceWithIdentifier(StockPieceIdentifier idt);

	Task<StockMovementsPiece> Get(string idt, string unite);
}
