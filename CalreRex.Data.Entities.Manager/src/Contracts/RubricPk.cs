/*
 * Key of a prubriq row: equality and hash both use code and year together, and ToPredicate matches
 * CODRUB_RU and ANNEEV_XX. Comparing with another key type through IPrimaryKey gives false,
 * because the cast yields null.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Contracts;

/// <summary>
/// A rubric is identified by its code and its year.
/// </summary>
public class RubricPk : IPrimaryKey<prubriq>, IEquatable<RubricPk>
{
    public required string Code { get; set; }

    public required string Year { get; set; }

    public override bool Equals(object? obj) => Equals(obj as RubricPk);

    public bool Equals(RubricPk? other) => other is not null && Code == other.Code && Year == other.Year;

    public bool Equals(IPrimaryKey<prubriq>? other) => Equals(other as RubricPk);

    public override int GetHashCode() => HashCode.Combine(Code, Year);

    public Expression<Func<prubriq, bool>> ToPredicate() => x => x.CODRUB_RU.Equals(Code) && x.ANNEEV_XX.Equals(Year);
}
