using CalreRex.Data.Entities.Model;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class MovementLine
{
    public pmvtdet Ligne { get; set; }
    public pcodmvt CodeMouvement { get; set; }
}

public class Piece
{
    /// <summary>
    /// Note: do not edit the date when receiving a bill,
    /// because it will change all next rights to product,
    /// which implies recalculating ascendants.
    /// </summary>
    public pmvtent Bill { get; set; }
    public pmodstk Model { get; set; }
    public ptypcsk CounterType { get; set; }

    /// <summary>
    /// Lignes de mouvements de ce mouvement.
    /// </summary>
    public IList<MovementLine> Lines { get; set; }
}
