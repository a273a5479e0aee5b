/*
 * Key of a plquais row: equality and hash use center and line together, and ToPredicate matches
 * CODCEN_CN and NUMLIG_LQ. Line is a ushort, so it ranges from 0 to 65535. Another key type
 * compared through IPrimaryKey is never equal.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// A dock line is identified by its center and its line number.
/// </summary>
public class CenterDockLinePk : IPrimaryKey<plquais>, IEquatable<CenterDockLinePk>
{
    public required string Center { get; set; }

    public required ushort Line { get; set; }

    public override bool Equals(object? obj) => Equals(obj as CenterDockLinePk);

    public bool Equals(CenterDockLinePk? other) => other is not null && Center == other.Center && Line == other.Line;

    public bool Equals(IPrimaryKey<plquais>? other) => Equals(other as CenterDockLinePk);

    public override int GetHashCode() => HashCode.Combine(Center, Line);

    public Expression<Func<plquais, bool>> ToPredicate() => x => x.CODCEN_CN.Equals(Center) && x.NUMLIG_LQ.Equals(Line);
}
