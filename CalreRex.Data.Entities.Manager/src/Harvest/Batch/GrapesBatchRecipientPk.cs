/*
 * Key for pbplotd rows that adds a recipient to the three parts of a grape batch key, so keys for
 * the same batch differ only by recipient; equality, hashing and ToPredicate use all four parts.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

/// <summary>
/// Share of a grape batch for one recipient: year, center, batch number and recipient.
/// </summary>
public class GrapesBatchRecipientPk : IPrimaryKey<pbplotd>, IEquatable<GrapesBatchRecipientPk>
{
    public required string Year { get; set; }

    public required string Center { get; set; }

    public required string BatchNumber { get; set; }

    public required string Recipient { get; set; }

    public override bool Equals(object? obj) => Equals(obj as GrapesBatchRecipientPk);

    public bool Equals(GrapesBatchRecipientPk? other) => other is not null && Year == other.Year && Center == other.Center && BatchNumber == other.BatchNumber && Recipient == other.Recipient;

    public bool Equals(IPrimaryKey<pbplotd>? other) => Equals(other as GrapesBatchRecipientPk);

    public override int GetHashCode() => HashCode.Combine(Year, Center, BatchNumber, Recipient);

    /// <summary>
    /// Matches DESTIN_XX to Recipient on top of ANNEEV_XX, CODCEN_CN and NUMLOT_LO; every one of
    /// the four conditions must hold.
    /// </summary>
    public Expression<Func<pbplotd, bool>> ToPredicate() => x => x.ANNEEV_XX.Equals(Year) && x.CODCEN_CN.Equals(Center) && x.NUMLOT_LO.Equals(BatchNumber) && x.DESTIN_XX.Equals(Recipient);
}
