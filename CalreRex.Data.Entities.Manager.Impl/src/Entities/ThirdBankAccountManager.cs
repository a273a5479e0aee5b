/*
 * Supplies the uint key of each pbnqtie record to the AbstractManager base, reading it from
 * NUMENR_XX.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class ThirdBankAccountManager : AbstractManager<pbnqtie, uint>, IThirdBankAccountManager
    {
        public override uint GetKey(pbnqtie obj)
        {
            if (obj != null) return obj.NUMENR_XX;
            // Null input gives key 0, the same null handling as the other managers here.
            return 0;
        }
    }
}
