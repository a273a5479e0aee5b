/*
 * Key for one invcuvd line, identified by the inventory Number plus the Line within it.
 */
namespace Id.Cuverie.Data.Entities.Manager.Inventory;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class InventoryDetailPk : IPrimaryKey<invcuvd>
{
  public required string Number { get; set; }
  public required string Line { get; set; }

  public override bool Equals(object obj) => Equals(obj as InventoryDetailPk);
  public bool Equals(InventoryDetailPk other) => other != null && Number == other.Number && Line == other.Line;
  public bool Equals(IPrimaryKey<invcuvd> other) => Equals(other as InventoryDetailPk);
  public override int GetHashCode() => HashCode.Combine(Number, Line);
  /// <summary>
  /// Number is matched on NUMINV_IE, the same column name that InventoryHeaderPk filters on for
  /// invcuve rows.
  /// </summary>
  public Expression<Func<invcuvd, bool>> ToPredicate() => (x => x.NUMINV_IE.Equals(Number) && x.NUMLIG_ID.Equals(Line));
}
