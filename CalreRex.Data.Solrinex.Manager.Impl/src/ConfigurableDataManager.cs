/*
 * Manager for gdonpar rows that adds only the key rule: NUMENR_XX, or 0 when the row is null.
 */
using CalreRex.Data.Solrinex.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ConfigurableDataManager : AbstractManager<gdonpar, uint>, IConfigurableDataManager
    {
        public override uint GetKey(gdonpar obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
