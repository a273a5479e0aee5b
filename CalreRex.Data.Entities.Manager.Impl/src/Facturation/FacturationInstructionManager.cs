/*
 * Manager for pordfac records on AbstractManager, whose only own logic maps a record to its
 * NUMENR_XX key.
 */
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation;

public class FacturationInstructionManager : AbstractManager<pordfac, uint>, IFacturationInstructionManager
{
    public override uint GetKey(pordfac? obj)
    {
        // A null record maps to key 0.
        return obj?.NUMENR_XX ?? 0;
    }
}
