/*
 * Binds pntqual records to the generic manager, keyed by NUMENR_XX, and orders them by default by
 * ORDRES_XX and then CODNOT_NQ, using names from PntqualFields.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public class QualityNotationManager : AbstractManager<pntqual, uint>, IQualityNotationManager
{
    
    public override uint GetKey(pntqual obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    protected override string GetDefaultOrder()
    {
        return $"it.{PntqualFields.ORDRES_XX}, it.{PntqualFields.CODNOT_NQ}";
    }
}
