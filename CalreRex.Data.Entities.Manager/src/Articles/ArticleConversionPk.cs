/*
 * Identifies one partcnv row by a pair of source and destination strings, with value equality so
 * keys can be compared or hashed, and a predicate that selects rows matching that pair.
 */
using System.Linq.Expressions;

using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles;

public class ArticleConversionPk : IPrimaryKey<partcnv>, IEquatable<ArticleConversionPk>
{
    public required string Source { get; set; }

    public required string Destination { get; set; }

    public override bool Equals(object? obj) => Equals(obj as ArticleConversionPk);

    public bool Equals(ArticleConversionPk? other)
    {
        return other != null
            && Source == other.Source
            && Destination == other.Destination;
    }

    /// <summary>
    /// Any other IPrimaryKey&lt;partcnv&gt; implementation casts to null here, so it never equals
    /// this key.
    /// </summary>
    public bool Equals(IPrimaryKey<partcnv>? other) => Equals(other as ArticleConversionPk);

    public override int GetHashCode() => HashCode.Combine(Source, Destination);

    /// <summary>
    /// Returned as an expression tree, not a delegate; it compares against the current Source and
    /// Destination values.
    /// </summary>
    public Expression<Func<partcnv, bool>> ToPredicate() => x => x.ARTSRC_AC.Equals(Source) && x.ARTDST_AC.Equals(Destination);
}
