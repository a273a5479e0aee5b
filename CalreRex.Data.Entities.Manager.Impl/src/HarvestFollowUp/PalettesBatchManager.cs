/*
 * Manager for pmculot records. AbstractManager supplies the data access, and this class only
 * defines the key: NUMENR_XX, or 0 when the record is null.
 */
using CalreRex.Data.Entities.Manager.Base;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

/// <summary>
/// Implementation de l'IPalettesBatchManager
/// </summary>
public class PalettesBatchManager : AbstractManager<pmculot, uint>,
    IPalettesBatchManager
{
    #region IManager

    /// <inheritdoc />
    public override uint GetKey(pmculot? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion
}
