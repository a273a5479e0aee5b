/*
 * Supplies the uint key of each ptiersa record to the AbstractManager base, reading it from
 * NUMENR_XX.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Impl.Entities 
{
    public class ThirdAddressManager : AbstractManager<ptiersa, uint>, IThirdAddressManager
    {
        public override uint GetKey(ptiersa obj)
        {
            // A null record maps to key 0 instead of throwing.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
