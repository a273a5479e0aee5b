/*
 * Manages recipient commitment sub-line rows (pengsli) through the inherited AbstractManager,
 * supplying only the key taken from NUMENR_XX.
 */
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Commitments;

/// <summary>
/// Manager for <see cref="pengsli">Recipient Commitment Sub-Lines</see>.
/// </summary>
public class RecipientCommitmentSubLineManager : AbstractManager<pengsli, uint>, IRecipientCommitmentSubLineManager
{
    #region RecipientCommitmentSubLineManager implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey"/>
    public override uint GetKey(pengsli? obj)
    {
        // A null sub-line yields key 0 rather than throwing.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion
}
