/*
 * Supplies the key that the generic manager base uses for papihdr records, taken from their
 * NUMENR_XX column.
 */
using BriroDor.EntityFramework.Core.Helpers;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Tools;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Tools
{
    public class ExternalApiHeadersManager : AbstractManager<papihdr, uint>, IExternalApiHeadersManager
    {
        public override uint GetKey(papihdr obj)
        {
            // A null record yields key 0.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
