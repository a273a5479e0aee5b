/*
 * Key for chaptae rows identified by a Date and Hour pair. Both are compared as strings and turned
 * into a predicate on those two columns.
 */
namespace Id.Cuverie.Data.Entities.Manager.Laboratory;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class ChaptalizationHeaderPk : IPrimaryKey<chaptae>
{
  public required string Date { get; set; }
  public required string Hour { get; set; }

  public override bool Equals(object obj) => Equals(obj as ChaptalizationHeaderPk);
  /// <summary>
  /// Both parts are compared as text, so an Hour of "8:00" does not equal "08:00".
  /// </summary>
  public bool Equals(ChaptalizationHeaderPk other) => other != null && Date == other.Date && Hour == other.Hour;
  public bool Equals(IPrimaryKey<chaptae> other) => Equals(other as ChaptalizationHeaderPk);
  public override int GetHashCode() => HashCode.Combine(Date, Hour);
  public Expression<Func<chaptae, bool>> ToPredicate() => (x => x.DATDEC_CH.Equals(Date) && x.HEUDEC_CH.Equals(Hour));
}
