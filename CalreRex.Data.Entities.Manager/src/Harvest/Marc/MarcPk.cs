/*
 * Key for ppmarcs rows made of year, center and marc number; Equals, GetHashCode and ToPredicate
 * share these three parts, so keys equal in memory select the same rows in a query.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Marc;

/// <summary>
/// A marc is identified by year, center and marc number.
/// </summary>
public class MarcPk : IPrimaryKey<ppmarcs>, IEquatable<MarcPk>
{
    public required string Year { get; set; }

    public required string Center { get; set; }

    public required string MarcNumber { get; set; }

    public override bool Equals(object? obj) => Equals(obj as MarcPk);

    public bool Equals(MarcPk? other) => other is not null && Year == other.Year && Center == other.Center && MarcNumber == other.MarcNumber;

    public bool Equals(IPrimaryKey<ppmarcs>? other) => Equals(other as MarcPk);

    public override int GetHashCode() => HashCode.Combine(Year, Center, MarcNumber);

    /// <summary>
    /// NOMARC_MA is matched against MarcNumber; all three conditions must hold.
    /// </summary>
    public Expression<Func<ppmarcs, bool>> ToPredicate() => x => x.ANNEEV_XX.Equals(Year) && x.CODCEN_CN.Equals(Center) && x.NOMARC_MA.Equals(MarcNumber);
}
