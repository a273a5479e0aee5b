/*
 * Key for interf rows made of a Type and up to five codes. It has value equality and a predicate
 * over all six columns.
 */
namespace Id.Cuverie.Data.Entities.Manager.Interface;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class TranslationPk : IPrimaryKey<interf>
{
  public required string Type { get; set; }
  public required string Code1 { get; set; }
  /// <summary>
  /// Code2 to Code5 default to an empty string. A key set with only Type and Code1 therefore still
  /// compares those four columns with empty strings rather than ignoring them.
  /// </summary>
  public string Code2 { get; set; } = string.Empty;
  public string Code3 { get; set; } = string.Empty;
  public string Code4 { get; set; } = string.Empty;
  public string Code5 { get; set; } = string.Empty;

  public override bool Equals(object obj) => Equals(obj as TranslationPk);
  public bool Equals(TranslationPk other) => other != null && Type == other.Type && Code1 == other.Code1 && Code2 == other.Code2 && Code3 == other.Code3 && Code4 == other.Code4 && Code5 == other.Code5;
  public bool Equals(IPrimaryKey<interf> other) => Equals(other as TranslationPk);
  public override int GetHashCode() => HashCode.Combine(Type, Code1, Code2, Code3, Code4, Code5);
  public Expression<Func<interf, bool>> ToPredicate() => (x => x.CODINT_IT.Equals(Type) && x.CODE01_IT.Equals(Code1) && x.CODE02_IT.Equals(Code2) && x.CODE03_IT.Equals(Code3) && x.CODE04_IT.Equals(Code4) && x.CODE05_IT.Equals(Code5));
}
