/*
 * Composite key for citabaq rows made of Cistern, CompartmentNumber and Height. It is compared by
 * value and turned into a query predicate.
 */
namespace Id.Cuverie.Data.Entities.Manager.Cistern;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class CisternAbacusPk : IPrimaryKey<citabaq>
{
    public required string Cistern { get; set; }
    public required string CompartmentNumber { get; set; }
    public required string Height { get; set; }

  /// <summary>
  /// The as cast turns any argument that is not a CisternAbacusPk into null, so the typed overload
  /// returns false for it.
  /// </summary>
  public override bool Equals(object obj) => Equals(obj as CisternAbacusPk);
  /// <summary>
  /// All three strings compare with string ==, which is ordinal and case-sensitive.
  /// </summary>
  public bool Equals(CisternAbacusPk other) => other != null && Cistern == other.Cistern && CompartmentNumber == other.CompartmentNumber && Height == other.Height;
  public bool Equals(IPrimaryKey<citabaq> other) => Equals(other as CisternAbacusPk);
  public override int GetHashCode() => HashCode.Combine(Cistern, CompartmentNumber, Height);
  /// <summary>
  /// Each property is matched against its own column, and the three tests are joined with AND.
  /// </summary>
  public Expression<Func<citabaq, bool>> ToPredicate() => (x => x.CODCIT_CI.Equals(Cistern) && x.NUCOMP_CA.Equals(CompartmentNumber) && x.HTVIDE_CA.Equals(Height));
}
