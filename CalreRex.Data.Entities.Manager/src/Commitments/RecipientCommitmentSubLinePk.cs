/*
 * Key for pengsli rows made of nine fields, eight strings and the IgnoreWeighing flag; Equals,
 * GetHashCode and ToPredicate each cover all nine, so two keys are equal exactly when they carry
 * the same filter values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Commitments;

public class RecipientCommitmentSubLinePk : IPrimaryKey<pengsli>
{
    public required string Year { get; set; }
    public required string Harvester { get; set; }
    public required string Company { get; set; }
    public required string Rule { get; set; }
    public required string Productivity { get; set; }
    /// <summary>
    /// The only non-string part of the key; it is compared against NPPESE_SU in the filter.
    /// </summary>
    public required bool IgnoreWeighing { get; set; }
    public required string Recipient { get; set; }
    public required string TargetRecipient { get; set; }
    public required string Ranking { get; set; }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as RecipientCommitmentSubLinePk);
    }

    public bool Equals(RecipientCommitmentSubLinePk? other)
    {
        return other != null && Year == other.Year && Harvester == other.Harvester && Company == other.Company &&
               Rule == other.Rule && Productivity == other.Productivity && IgnoreWeighing == other.IgnoreWeighing &&
               Recipient == other.Recipient && TargetRecipient == other.TargetRecipient && Ranking == other.Ranking;
    }

    /// <summary>
    /// Keys of other IPrimaryKey&lt;pengsli&gt; types cast to null and never equal this one.
    /// </summary>
    public bool Equals(IPrimaryKey<pengsli>? other)
    {
        return Equals(other as RecipientCommitmentSubLinePk);
    }

    public override int GetHashCode()
    {
        // HashCode.Add is used because HashCode.Combine accepts at most eight values and this key
        // has nine.
        HashCode hash = new();
        hash.Add(Year);
        hash.Add(Harvester);
        hash.Add(Company);
        hash.Add(Rule);
        hash.Add(Productivity);
        hash.Add(IgnoreWeighing);
        hash.Add(Recipient);
        hash.Add(TargetRecipient);
        hash.Add(Ranking);
        return hash.ToHashCode();
    }

    public Expression<Func<pengsli, bool>> ToPredicate()
    {
        // Each property maps to one column; Recipient goes to DESTIN_XX, TargetRecipient to
        // DESTIN_EN and Ranking to APPDES_EN.
        return
            x => x.ANNEEV_XX.Equals(Year) && x.LIVREU_XX.Equals(Harvester) && x.CODSOC_SO.Equals(Company) &&
                 x.CODRGL_RL.Equals(Rule) && x.CODRDT_RD.Equals(Productivity) && x.NPPESE_SU.Equals(IgnoreWeighing) &&
                 x.DESTIN_XX.Equals(Recipient) && x.DESTIN_EN.Equals(TargetRecipient) && x.APPDES_EN.Equals(Ranking);
    }
}
