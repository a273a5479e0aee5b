/*
 * Identifies one invcuvd detail row by its Number and Line pair, treats two keys as equal only
 * when both values match, and converts the key into an InventoryDetailPk.
 */
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;



namespace Id.Cuverie.Info.Business.Inventory;

public class InventoryDetailKey : BusinessKey<invcuvd>, IEquatable<InventoryDetailKey>
{
    public required string Number { get; set; }
    public required string Line { get; set; }

    public override bool Equals(object? obj)
    {
        // Anything that is not an InventoryDetailKey becomes null here, so the typed overload
        // returns false.
        return Equals(obj as InventoryDetailKey);
    }

    public bool Equals(InventoryDetailKey? other)
    {
        // String == compares ordinally, so "a" and "A" differ.
        return other != null &&
               Number == other.Number &&
               Line == other.Line;
    }

    public override int GetHashCode()
    {
        // Hashes the same two fields that Equals compares, so equal keys always hash alike.
        return HashCode.Combine(Number, Line);
    }

    public override IPrimaryKey<invcuvd> ToPrimaryKey()
    {
        return new InventoryDetailPk
        {
            Number = this.Number,
            Line = this.Line
        };
    }
}
