/*
 * Key for plreco rows over Third, Date and Valid, with value equality and a predicate for querying
 * by those three columns.
 */
namespace Id.Cuverie.Data.Entities.Manager.ClearWines;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class ClearWinesPlanningRecoPk : IPrimaryKey<plreco>
{
  public required string Third { get; set; }
  /// <summary>
  /// Date is held as a string and compared exactly, so two spellings of the same day are different
  /// keys.
  /// </summary>
  public required string Date { get; set; }
  public required string Valid { get; set; }

  public override bool Equals(object obj) => Equals(obj as ClearWinesPlanningRecoPk);
  public bool Equals(ClearWinesPlanningRecoPk other) => other != null && Third == other.Third && Date == other.Date && Valid == other.Valid;
  public bool Equals(IPrimaryKey<plreco> other) => Equals(other as ClearWinesPlanningRecoPk);
  public override int GetHashCode() => HashCode.Combine(Third, Date, Valid);
  public Expression<Func<plreco, bool>> ToPredicate() => (x => x.CODTIE_TI.Equals(Third) && x.DATREC_RC.Equals(Date) && x.VALIDE_RC.Equals(Valid));
}
