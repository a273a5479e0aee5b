/*
 * Manager for pmcucrq records. AbstractManager supplies all the data access, and this class only
 * tells it how to get a record's key: NUMENR_XX, or 0 when the record is null.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

/// <summary>
/// Implementation de l'IPaletteCriterionManager
/// </summary>
public class PaletteCriterionManager : AbstractManager<pmcucrq, uint>,
    IPaletteCriterionManager
{
    #region IManager

    /// <inheritdoc />
    public override uint GetKey(pmcucrq? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion
}
