/*
 * Registers the pengctt entity with the shared AbstractManager base, keyed by its uint NUMENR_XX
 * record number.
 */
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Commitments;

/// <inheritdoc cref="IContractCommitmentManager" />
public class ContractCommitmentManager : AbstractManager<pengctt, uint>, IContractCommitmentManager
{
    public override uint GetKey(pengctt obj)
    {
        // A null entity yields key 0 instead of throwing.
        return obj?.NUMENR_XX ?? 0;
    }
}
