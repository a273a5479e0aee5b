/*
 * Key of a panxent row: equality and hash both use year and code together, and ToPredicate matches
 * ANNEEV_XX and CODANX_AN. Comparing with another key type through IPrimaryKey gives false,
 * because the cast yields null.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Contracts;

/// <summary>
/// A price annex is identified by its year and its code.
/// </summary>
public class PriceAnnexPk : IPrimaryKey<panxent>, IEquatable<PriceAnnexPk>
{
    public required string Year { get; set; }

    public required string Code { get; set; }

    public override bool Equals(object? obj) => Equals(obj as PriceAnnexPk);

    public bool Equals(PriceAnnexPk? other) => other is not null && Year == other.Year && Code == other.Code;

    public bool Equals(IPrimaryKey<panxent>? other) => Equals(other as PriceAnnexPk);

    public override int GetHashCode() => HashCode.Combine(Year, Code);

    public Expression<Func<panxent, bool>> ToPredicate() => x => x.ANNEEV_XX.Equals(Year) && x.CODANX_AN.Equals(Code);
}
