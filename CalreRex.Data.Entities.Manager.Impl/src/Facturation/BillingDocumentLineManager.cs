/*
 * Binds pcaldet records to the generic manager, keyed by NUMENR_XX, with 0 returned when the
 * object is null.
 */
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation
{
    public class BillingDocumentLineManager: AbstractManager<pcaldet, uint>, IBillingDocumentLineManager
    {

        public override uint GetKey(pcaldet obj)
        {
            return obj?.NUMENR_XX?? 0;
        }
    }
}
