/*
 * Single-field key for invcuve rows, keyed by Number, with value equality and a NUMINV_IE
 * predicate.
 */
namespace Id.Cuverie.Data.Entities.Manager.Inventory;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class InventoryHeaderPk : IPrimaryKey<invcuve>
{
  public required string Number { get; set; }

  public override bool Equals(object obj) => Equals(obj as InventoryHeaderPk);
  public bool Equals(InventoryHeaderPk other) => other != null && Number == other.Number;
  public bool Equals(IPrimaryKey<invcuve> other) => Equals(other as InventoryHeaderPk);
  /// <summary>
  /// Only Number is hashed, the one field Equals compares, which keeps equal keys in the same hash
  /// bucket.
  /// </summary>
  public override int GetHashCode() => HashCode.Combine(Number);
  public Expression<Func<invcuve, bool>> ToPredicate() => (x => x.NUMINV_IE.Equals(Number));
}
