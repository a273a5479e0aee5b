/*
 * Key for ptrscod rows made of a data type, a year and Code1; equality, hashing and the query
 * predicate use these three parts in the same way.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Parameters;

/// <summary>
/// A transcoding is identified by its data type, its year and its first code.
/// </summary>
public class TranscodePk : IPrimaryKey<ptrscod>, IEquatable<TranscodePk>
{
    public required string Type { get; set; }

    public required string Year { get; set; }

    public required string Code1 { get; set; }

    public override bool Equals(object? obj) => Equals(obj as TranscodePk);

    public bool Equals(TranscodePk? other) => other is not null && Type == other.Type && Year == other.Year && Code1 == other.Code1;

    public bool Equals(IPrimaryKey<ptrscod>? other) => Equals(other as TranscodePk);

    public override int GetHashCode() => HashCode.Combine(Type, Year, Code1);

    /// <summary>
    /// Only these three columns are compared, and each must equal its part exactly.
    /// </summary>
    public Expression<Func<ptrscod, bool>> ToPredicate() => x => x.TYPDON_TC.Equals(Type) && x.ANNEEV_XX.Equals(Year) && x.COD001_TC.Equals(Code1);
}
