using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Stocks;

public interface IMovementPieceManager : IManager<pmvtent, uint>
{
    /// <summary>
    /// Returns null when the piece does not exist.
    /// </summary>
    Task<Piece?> LoadPiece(ILanteNiaDal dal, string idt);

    /// <summary>
    /// Charge un document de suivi de mouvement de stock.
    /// </summary>
    /// <param name="dal">DAL de connexion à la base de données</param>
    /// <param name="field">Champ sur lequel effectuer le filtre</param>
    /// <returns>La pièce correspondante si existante</returns>
    Task<Piece?> LoadPiece(ILanteNiaDal dal, string field, object value);

    /// <summary>
    /// Movements are loaded by default unless withMovements is false.
    /// </summary>
    Task<IList<Piece>> LoadPieces(ILanteNiaDal dal, FindOptions options, bool withMovements = true);
}
