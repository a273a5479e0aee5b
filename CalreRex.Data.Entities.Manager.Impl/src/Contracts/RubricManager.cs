/*
 * Registers the prubriq entity with the shared AbstractManager base, keyed by its uint NUMENR_XX
 * record number.
 */
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Contracts;

/// <inheritdoc cref="IRubricManager" />
public class RubricManager : AbstractManager<prubriq, uint>, IRubricManager
{
    /// <inheritdoc />
    public override uint GetKey(prubriq obj)
    {
        // A null entity yields key 0 instead of throwing.
        return obj?.NUMENR_XX ?? 0;
    }
}
