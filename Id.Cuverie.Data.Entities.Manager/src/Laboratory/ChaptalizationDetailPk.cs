/*
 * Key for chaptad rows built from a Date, an Hour and a WineTank. It is compared by value and can
 * be queried by those three columns.
 */
namespace Id.Cuverie.Data.Entities.Manager.Laboratory;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class ChaptalizationDetailPk : IPrimaryKey<chaptad>
{
  public required string Date { get; set; }
  public required string Hour { get; set; }
  public required string WineTank { get; set; }

  public override bool Equals(object obj) => Equals(obj as ChaptalizationDetailPk);
  public bool Equals(ChaptalizationDetailPk other) => other != null && Date == other.Date && Hour == other.Hour && WineTank == other.WineTank;
  public bool Equals(IPrimaryKey<chaptad> other) => Equals(other as ChaptalizationDetailPk);
  public override int GetHashCode() => HashCode.Combine(Date, Hour, WineTank);
  /// <summary>
  /// The first two comparisons use DATDEC_CH and HEUDEC_CH, the columns ChaptalizationHeaderPk also
  /// filters on.
  /// </summary>
  public Expression<Func<chaptad, bool>> ToPredicate() => (x => x.DATDEC_CH.Equals(Date) && x.HEUDEC_CH.Equals(Hour) && x.CODCUV_CU.Equals(WineTank));
}
