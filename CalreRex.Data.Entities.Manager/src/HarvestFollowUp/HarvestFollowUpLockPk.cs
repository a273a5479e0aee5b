/*
 * Key for pmcublq rows made of a day and a harvest team code; equality, hashing and the query
 * predicate use both parts.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

/// <summary>
/// A lock is kept per day and harvest team.
/// </summary>
public class HarvestFollowUpLockPk : IPrimaryKey<pmcublq>, IEquatable<HarvestFollowUpLockPk>
{
    /// <summary>
    /// DateOnly holds no time of day, so equality here is per calendar day.
    /// </summary>
    public required DateOnly Date { get; set; }

    public required string HarvestTeam { get; set; }

    public override bool Equals(object? obj) => Equals(obj as HarvestFollowUpLockPk);

    public bool Equals(HarvestFollowUpLockPk? other) => other is not null && Date == other.Date && HarvestTeam == other.HarvestTeam;

    public bool Equals(IPrimaryKey<pmcublq>? other) => Equals(other as HarvestFollowUpLockPk);

    public override int GetHashCode() => HashCode.Combine(Date, HarvestTeam);

    /// <summary>
    /// DATBLQ_MB must equal Date and CODEQU_EQ must equal HarvestTeam.
    /// </summary>
    public Expression<Func<pmcublq, bool>> ToPredicate() => x => x.DATBLQ_MB.Equals(Date) && x.CODEQU_EQ.Equals(HarvestTeam);
}
