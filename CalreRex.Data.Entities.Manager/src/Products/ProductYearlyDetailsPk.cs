/*
 * Key for pprovaa rows made of a product code and a year; equality, hashing and the query
 * predicate all use both parts.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products;

/// <summary>
/// Yearly settings of a product: product code and year.
/// </summary>
public class ProductYearlyDetailsPk : IPrimaryKey<pprovaa>, IEquatable<ProductYearlyDetailsPk>
{
    public required string Code { get; set; }

    public required string Year { get; set; }

    public override bool Equals(object? obj) => Equals(obj as ProductYearlyDetailsPk);

    /// <summary>
    /// Ordinal string comparison, so codes differing only in case or padding are different keys; a
    /// null other gives false.
    /// </summary>
    public bool Equals(ProductYearlyDetailsPk? other) => other is not null && Code == other.Code && Year == other.Year;

    public bool Equals(IPrimaryKey<pprovaa>? other) => Equals(other as ProductYearlyDetailsPk);

    public override int GetHashCode() => HashCode.Combine(Code, Year);

    public Expression<Func<pprovaa, bool>> ToPredicate() => x => x.CODDEN_DM.Equals(Code) && x.ANNEEV_XX.Equals(Year);
}
