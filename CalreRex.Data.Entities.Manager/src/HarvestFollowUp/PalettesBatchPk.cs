/*
 * Key for pmculot rows made of a year and an identifier held as a string; Equals, GetHashCode and
 * ToPredicate all use both parts.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

/// <summary>
/// A palettes batch is identified by its year and its identifier.
/// </summary>
public class PalettesBatchPk : IPrimaryKey<pmculot>, IEquatable<PalettesBatchPk>
{
    public required string Year { get; set; }

    public required string Identifier { get; set; }

    public override bool Equals(object? obj) => Equals(obj as PalettesBatchPk);

    public bool Equals(PalettesBatchPk? other) => other is not null && Year == other.Year && Identifier == other.Identifier;

    public bool Equals(IPrimaryKey<pmculot>? other) => Equals(other as PalettesBatchPk);

    public override int GetHashCode() => HashCode.Combine(Year, Identifier);

    /// <summary>
    /// Both ANNEEV_XX and IDTLOT_ML must match, so an identifier is matched only within the given
    /// year.
    /// </summary>
    public Expression<Func<pmculot, bool>> ToPredicate() => x => x.ANNEEV_XX.Equals(Year) && x.IDTLOT_ML.Equals(Identifier);
}
