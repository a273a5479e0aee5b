/*
 * Composite key for pbascul rows made of a center and a code; equality and hashing use both parts,
 * and ToPredicate turns the same pair into a query filter.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// A weighing machine is identified by its center and its code.
/// </summary>
public class WeighingMachinePk : IPrimaryKey<pbascul>, IEquatable<WeighingMachinePk>
{
    public required string Center { get; set; }

    public required string Code { get; set; }

    public override bool Equals(object? obj) => Equals(obj as WeighingMachinePk);

    /// <summary>
    /// Ordinal, case-sensitive comparison of both strings; a null other gives false.
    /// </summary>
    public bool Equals(WeighingMachinePk? other) => other is not null && Center == other.Center && Code == other.Code;

    public bool Equals(IPrimaryKey<pbascul>? other) => Equals(other as WeighingMachinePk);

    public override int GetHashCode() => HashCode.Combine(Center, Code);

    public Expression<Func<pbascul, bool>> ToPredicate() => x => x.CODCEN_CN.Equals(Center) && x.CODBSC_BC.Equals(Code);
}
