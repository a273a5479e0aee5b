/*
 * Key for mixtiond rows: a Batch with one Product, Tank and Category. It is compared by value and
 * can be queried on those four columns.
 */
namespace Id.Cuverie.Data.Entities.Manager.MixingProjects;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class MixingProjectDetailPk : IPrimaryKey<mixtiond>
{
    public required string Batch { get; set; }
    public required string Product { get; set; }
    public required string Tank { get; set; }
    public required string Category { get; set; }

    public override bool Equals(object obj) => Equals(obj as MixingProjectDetailPk);
    /// <summary>
    /// All four strings must match, so two keys that differ only in Category are distinct.
    /// </summary>
    public bool Equals(MixingProjectDetailPk other) => other != null && Batch == other.Batch && Product == other.Product && Tank == other.Tank && Category == other.Category;
    public bool Equals(IPrimaryKey<mixtiond> other) => Equals(other as MixingProjectDetailPk);
    public override int GetHashCode() => HashCode.Combine(Batch, Product, Tank, Category);
    /// <summary>
    /// Batch is matched on LOTMIX_XE, the same column name MixingProjectHeaderPk uses for its
    /// Batch.
    /// </summary>
    public Expression<Func<mixtiond, bool>> ToPredicate() => (x => x.LOTMIX_XE.Equals(Batch) && x.CODPRO_PR.Equals(Product) && x.CODCUV_CU.Equals(Tank) && x.CATMIX_PR.Equals(Category));
}
