/*
 * Key for pcomvaa rows identified by a year and a town; equality and hashing use both values, and
 * ToPredicate filters on the same two columns.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class YearlyDataTown : IPrimaryKey<pcomvaa>
{
    public required string Year { get; set; }
    public required string Town { get; set; }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as YearlyDataTown);
    }

    public bool Equals(YearlyDataTown? other)
    {
        return other != null && Year == other.Year && Town == other.Town;
    }

    public bool Equals(IPrimaryKey<pcomvaa>? other)
    {
        return Equals(other as YearlyDataTown);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Year, Town);
    }

    public Expression<Func<pcomvaa, bool>> ToPredicate()
    {
        // Town maps to CODCOM_CO and Year to ANNEEV_XX; the order of the tests does not change
        // which rows match.
        return x => x.CODCOM_CO.Equals(Town) && x.ANNEEV_XX.Equals(Year);
    }
}
