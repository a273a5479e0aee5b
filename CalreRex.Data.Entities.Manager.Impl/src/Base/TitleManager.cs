/*
 * Manager built on AbstractTabficManager and bound to the "CIVILE" code given to its base.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

public class TitleManager : AbstractTabficManager, ITitleManager
{
    public TitleManager() : base("CIVILE")
    {
    }
}
