/*
 * Identifies one line of an oenological product inventory by its inventory number and line number,
 * with value equality, and converts it into the data layer's primary key for invstkpo rows.
 */
namespace Id.Cuverie.Info.Business.Oenology.Stock;

public class OenologicalProductInventoryDetailKey : Service.Base.BusinessKey<Data.Entities.Model.invstkpo>, IEquatable<OenologicalProductInventoryDetailKey> {
    public required string InventoryNumber { get; set; }

    public required int LineNumber { get; set; }

    //-----------------------------------------------------------------------------
    public override bool Equals(object? obj) => Equals(obj as OenologicalProductInventoryDetailKey);

    /// <summary>
    /// Null gives false; otherwise both fields must match, with the strings compared ordinally.
    /// GetHashCode combines the same two fields, so equal keys hash alike.
    /// </summary>
    public bool Equals(OenologicalProductInventoryDetailKey? other) {
        return (other is not null)
               && InventoryNumber == other.InventoryNumber
               && LineNumber == other.LineNumber;
    }

    //-----------------------------------------------------------------------------
    public override int GetHashCode() => HashCode.Combine(InventoryNumber, LineNumber);

    //-----------------------------------------------------------------------------
    public override BriroDor.Base.IPrimaryKey<Data.Entities.Model.invstkpo> ToPrimaryKey() {
        // Each call builds a new primary key object from the current field values.
        return (new Data.Entities.Manager.OenologicalProduct.Stock.OenologicalProductInventoryDetailPk {
            InventoryNumber = InventoryNumber,
            LineNumber = LineNumber,
        });
    }
}
