/*
 * Key for pprovac rows made of product, center and year; Equals, GetHashCode and ToPredicate use
 * the same three parts, so in-memory equality matches the query filter.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products;

/// <summary>
/// Yearly settings of a product in a center: product, center and year.
/// </summary>
public class ProductCenterYearlyDetailsPk : IPrimaryKey<pprovac>, IEquatable<ProductCenterYearlyDetailsPk>
{
    public required string Product { get; set; }

    public required string Center { get; set; }

    public required string Year { get; set; }

    public override bool Equals(object? obj) => Equals(obj as ProductCenterYearlyDetailsPk);

    public bool Equals(ProductCenterYearlyDetailsPk? other) => other is not null && Product == other.Product && Center == other.Center && Year == other.Year;

    public bool Equals(IPrimaryKey<pprovac>? other) => Equals(other as ProductCenterYearlyDetailsPk);

    public override int GetHashCode() => HashCode.Combine(Product, Center, Year);

    /// <summary>
    /// Product is matched against CODDEN_DM, the same column ProductYearlyDetailsPk matches with
    /// Code, with CODCEN_CN adding the center.
    /// </summary>
    public Expression<Func<pprovac, bool>> ToPredicate() => x => x.CODDEN_DM.Equals(Product) && x.CODCEN_CN.Equals(Center) && x.ANNEEV_XX.Equals(Year);
}
