/*
 * Key for pbplots rows built from year, center and batch number; value equality, hashing and the
 * query predicate all use these three parts, which must be set at construction.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

/// <summary>
/// A grape batch is identified by year, center and batch number.
/// </summary>
public class GrapeBatchPk : IPrimaryKey<pbplots>, IEquatable<GrapeBatchPk>
{
    public required string Year { get; set; }

    public required string Center { get; set; }

    public required string BatchNumber { get; set; }

    public override bool Equals(object? obj) => Equals(obj as GrapeBatchPk);

    public bool Equals(GrapeBatchPk? other)
        => other is not null && Year == other.Year && Center == other.Center && BatchNumber == other.BatchNumber;

    public bool Equals(IPrimaryKey<pbplots>? other) => Equals(other as GrapeBatchPk);

    /// <summary>
    /// Hashes the same parts Equals compares; keep the parts unchanged while the key sits in a hash
    /// set or dictionary.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Year, Center, BatchNumber);

    public Expression<Func<pbplots, bool>> ToPredicate()
        => x => x.ANNEEV_XX.Equals(Year) && x.CODCEN_CN.Equals(Center) && x.NUMLOT_LO.Equals(BatchNumber);
}
