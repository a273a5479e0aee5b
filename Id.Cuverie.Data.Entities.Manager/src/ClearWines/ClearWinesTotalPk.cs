/*
 * Same six-field key shape as ClearWinesEstimationPk but typed for vcengt. Because of the as cast
 * in Equals, keys of the two classes never compare equal, even with identical values.
 */
namespace Id.Cuverie.Data.Entities.Manager.ClearWines;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class ClearWinesTotalPk : IPrimaryKey<vcengt>
{
  public required string Third { get; set; }
  public required string Ranking { get; set; }
  public required string FractionType { get; set; }
  public required string Vineyard { get; set; }
  public required string Grape { get; set; }
  public required string Claim { get; set; }

  public override bool Equals(object obj) => Equals(obj as ClearWinesTotalPk);
  /// <summary>
  /// The comparisons are ordinal and case-sensitive, and null on both sides counts as equal.
  /// </summary>
  public bool Equals(ClearWinesTotalPk other) => other != null && Third == other.Third && Ranking == other.Ranking && FractionType == other.FractionType && Vineyard == other.Vineyard && Grape == other.Grape && Claim == other.Claim;
  public bool Equals(IPrimaryKey<vcengt> other) => Equals(other as ClearWinesTotalPk);
  public override int GetHashCode() => HashCode.Combine(Third, Ranking, FractionType, Vineyard, Grape, Claim);
  /// <summary>
  /// The expression ANDs six column comparisons, so a row must agree on every one of the six values
  /// to be selected.
  /// </summary>
  public Expression<Func<vcengt, bool>> ToPredicate() => (x => x.CODTIE_TI.Equals(Third) && x.CODAPP_AP.Equals(Ranking) && x.CODTFR_FT.Equals(FractionType) && x.CODCRU_CR.Equals(Vineyard) && x.CODCEP_CE.Equals(Grape) && x.CODREV_RV.Equals(Claim));
}
