/*
 * Single-column key for pannees rows holding the year as a string; two keys are equal when their
 * Year strings match exactly.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class YearPk : IPrimaryKey<pannees>
{
    public required string Year { get; set; }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as YearPk);
    }

    public bool Equals(YearPk? other)
    {
        return other != null && Year == other.Year;
    }

    public bool Equals(IPrimaryKey<pannees>? other)
    {
        return Equals(other as YearPk);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Year);
    }

    public Expression<Func<pannees, bool>> ToPredicate()
    {
        // Only ANNEEV_XX is tested, so the filter selects rows whose year text equals Year.
        return x => x.ANNEEV_XX.Equals(Year);
    }
}
