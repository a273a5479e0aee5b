/*
 * Data manager for pmbacnt rows; its only own logic reads the uint key from NUMENR_XX, giving 0
 * for a null row.
 */
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Contracts
{
    public class ContractModificationManager : AbstractManager<pmbacnt, uint>, IContractModificationManager
    {
        public override uint GetKey(pmbacnt obj) => obj?.NUMENR_XX ?? 0;
    }
}
