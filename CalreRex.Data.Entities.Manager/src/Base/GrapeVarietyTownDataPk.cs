/*
 * Key for pcompro rows identified by town, grape variety and year; equality, hashing and the
 * filter expression all use those three values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class GrapeVarietyTownDataPk : IPrimaryKey<pcompro>
{
    public required string Town { get; set; }
    public required string GrapeVariety { get; set; }
    public required string Year { get; set; }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as GrapeVarietyTownDataPk);
    }

    public bool Equals(GrapeVarietyTownDataPk? other)
    {
        return other != null && Town == other.Town && GrapeVariety == other.GrapeVariety && Year == other.Year;
    }

    /// <summary>
    /// Any other IPrimaryKey&lt;pcompro&gt; implementation casts to null, so it is never equal to
    /// this key.
    /// </summary>
    public bool Equals(IPrimaryKey<pcompro>? other)
    {
        return Equals(other as GrapeVarietyTownDataPk);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Town, GrapeVariety, Year);
    }

    public Expression<Func<pcompro, bool>> ToPredicate()
    {
        // Town maps to CODCOM_CO, GrapeVariety to CODCEP_CE and Year to ANNEEV_XX.
        return x => x.CODCOM_CO.Equals(Town) && x.CODCEP_CE.Equals(GrapeVariety) && x.ANNEEV_XX.Equals(Year);
    }
}
