/*
 * Keys a punicnv row by its source and destination strings: two keys are equal when both strings
 * match, hashing agrees with that equality, and ToPredicate filters rows on UNISRC_UC and
 * UNIDST_UC.
 */
using System.Linq.Expressions;

using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles;

public class UnitConversionPk : IPrimaryKey<punicnv>, IEquatable<UnitConversionPk>
{
    public required string Source { get; set; }

    public required string Destination { get; set; }

    public override bool Equals(object? obj) => Equals(obj as UnitConversionPk);

    public bool Equals(UnitConversionPk? other)
    {
        return other != null
            && Source == other.Source
            && Destination == other.Destination;
    }

    /// <summary>
    /// An IPrimaryKey&lt;punicnv&gt; of another type casts to null and so compares unequal.
    /// </summary>
    public bool Equals(IPrimaryKey<punicnv>? other) => Equals(other as UnitConversionPk);

    /// <summary>
    /// Hashes the same two fields Equals compares, so equal keys land in the same bucket.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Source, Destination);

    public Expression<Func<punicnv, bool>> ToPredicate() => x => x.UNISRC_UC.Equals(Source) && x.UNIDST_UC.Equals(Destination);
}
