/*
 * Identifies an inventory header (invcuve) by its Number alone, so equality, hashing and
 * primary-key conversion all depend only on that string.
 */
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Inventory;

public class InventoryHeaderKey : BusinessKey<invcuve>, IEquatable<InventoryHeaderKey>
{
    #region Public Properties

    public required string Number { get; set; }

    public override bool Equals(object? obj)
    {
        return Equals(obj as InventoryHeaderKey);
    }

    public bool Equals(InventoryHeaderKey? other)
    {
        // String == compares ordinally and case-sensitively, so "A1" and "a1" are different keys.
        return other is not null && this.Number == other.Number;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(this.Number);
    }

    public override IPrimaryKey<invcuve> ToPrimaryKey()
    {
        // Equal keys give primary keys with the same Number.
        return new InventoryHeaderPk { Number = this.Number };
    }

    #endregion Public Properties
}
