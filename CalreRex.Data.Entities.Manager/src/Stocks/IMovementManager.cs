/*
 * Declares async stock movement reads over pmvtdet: computing StockState lists from StockOptions
 * and listing one piece's MovementLine entries.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Stocks;

public interface IMovementManager : IManager<pmvtdet, uint>
{
    Task<IList<StockState>> ComputeState(ILanteNiaDal dal, StockOptions options);
    
    Task<IList<MovementLine>> GetPieceLines(ILanteNiaDal dal, string idt);
}
