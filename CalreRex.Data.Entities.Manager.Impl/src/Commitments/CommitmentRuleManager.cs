/*
 * Registers the prglene entity with the shared AbstractManager base, keyed by its uint NUMENR_XX
 * record number.
 */
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Commitments;

/// <inheritdoc cref="ICommitmentRuleManager" />
public class CommitmentRuleManager : AbstractManager<prglene, uint>, ICommitmentRuleManager
{
    public override uint GetKey(prglene obj)
    {
        // A null entity yields key 0 instead of throwing.
        return obj?.NUMENR_XX ?? 0;
    }
}
