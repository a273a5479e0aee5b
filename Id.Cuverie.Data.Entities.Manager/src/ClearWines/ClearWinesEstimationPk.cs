/*
 * Six-part key for vcenga rows. It has value equality over all six strings, a matching hash, and
 * an expression that filters rows on the six corresponding columns.
 */
namespace Id.Cuverie.Data.Entities.Manager.ClearWines;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class ClearWinesEstimationPk : IPrimaryKey<vcenga>
{
  public required string Third { get; set; }
  public required string Ranking { get; set; }
  public required string FractionType { get; set; }
  public required string Vineyard { get; set; }
  public required string Grape { get; set; }
  public required string Claim { get; set; }

  public override bool Equals(object obj) => Equals(obj as ClearWinesEstimationPk);
  public bool Equals(ClearWinesEstimationPk other) => other != null && Third == other.Third && Ranking == other.Ranking && FractionType == other.FractionType && Vineyard == other.Vineyard && Grape == other.Grape && Claim == other.Claim;
  /// <summary>
  /// Reached through the interface: an IPrimaryKey&lt;vcenga&gt; of any other class casts to null
  /// and compares unequal.
  /// </summary>
  public bool Equals(IPrimaryKey<vcenga> other) => Equals(other as ClearWinesEstimationPk);
  /// <summary>
  /// The hash is built from the same six fields that Equals checks, so equal keys always hash
  /// alike, as dictionaries and hash sets require.
  /// </summary>
  public override int GetHashCode() => HashCode.Combine(Third, Ranking, FractionType, Vineyard, Grape, Claim);
  public Expression<Func<vcenga, bool>> ToPredicate() => (x => x.CODTIE_TI.Equals(Third) && x.CODAPP_AP.Equals(Ranking) && x.CODTFR_FT.Equals(FractionType) && x.CODCRU_CR.Equals(Vineyard) && x.CODCEP_CE.Equals(Grape) && x.CODREV_RV.Equals(Claim));
}
