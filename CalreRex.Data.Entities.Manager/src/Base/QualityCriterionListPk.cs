/*
 * Primary key for pcritva rows pairing a Criterion with the inherited Code; the same pair drives
 * equality, hashing and the query filter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class QualityCriterionListPk : AbstractCodePk<pcritva>
{
    public required string Criterion { get; set; }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as QualityCriterionListPk);
    }

    public bool Equals(QualityCriterionListPk? other)
    {
        return other != null && base.Equals(other) && Code == other.Code && Criterion == other.Criterion;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(base.GetHashCode(), Code, Criterion);
    }

    public override Expression<Func<pcritva, bool>> ToPredicate()
    {
        // Criterion goes to CODCRQ_CQ and Code to CODVAL_CQ; both must match for a row to pass.
        return x => x.CODCRQ_CQ.Equals(Criterion) && x.CODVAL_CQ.Equals(Code);
    }
}
