/*
 * Composite key for pechent rows made of a code and a year; Equals, GetHashCode and ToPredicate
 * all use the same two parts, so in-memory equality and query matching agree.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation.Payment;

/// <summary>
/// A timeline is identified by its code and its year.
/// </summary>
public class TimelineHeaderPk : IPrimaryKey<pechent>, IEquatable<TimelineHeaderPk>
{
    public required string Code { get; set; }

    public required string Year { get; set; }

    public override bool Equals(object? obj) => Equals(obj as TimelineHeaderPk);

    public bool Equals(TimelineHeaderPk? other) => other is not null && Code == other.Code && Year == other.Year;

    /// <summary>
    /// A key of any other IPrimaryKey&lt;pechent&gt; type fails the cast and compares unequal.
    /// </summary>
    public bool Equals(IPrimaryKey<pechent>? other) => Equals(other as TimelineHeaderPk);

    public override int GetHashCode() => HashCode.Combine(Code, Year);

    public Expression<Func<pechent, bool>> ToPredicate() => x => x.CODECH_EC.Equals(Code) && x.ANNEEV_XX.Equals(Year);
}
