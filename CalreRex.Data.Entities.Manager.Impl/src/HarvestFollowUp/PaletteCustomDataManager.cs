/*
 * Passes three things to the AbstractCustomDataManager constructor: the fixed code "PCUE", the
 * caller's idxPart and the value 5. No other members are added.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

/// <summary>
/// Implementation de l'IPaletteCustomDataManager
/// </summary>
public class PaletteCustomDataManager : AbstractCustomDataManager, IPaletteCustomDataManager
{
    public PaletteCustomDataManager(int idxPart) : base("PCUE", idxPart, 5)
    {
    }
}
