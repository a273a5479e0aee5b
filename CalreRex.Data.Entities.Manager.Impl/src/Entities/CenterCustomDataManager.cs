/*
 * Binds the shared custom-data manager base to PCNT, forwarding idxPart together with the fixed
 * value 5.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Entities;

public class CenterCustomDataManager : AbstractCustomDataManager, ICenterCustomDataManager
{
    public CenterCustomDataManager(int idxPart)
        : base("PCNT", idxPart, 5)
    {
    }
}
