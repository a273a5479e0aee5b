/*
 * Binds palgrib records to the generic manager, keyed by NUMENR_XX (0 for a null object), and
 * orders lists by NUMALG_AR by default.
 */
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation
{
    public class CompanyBankAccountAlgorithmManager: AbstractManager<palgrib, uint>, ICompanyBankAccountAlgorithmManager
    {

        public override uint GetKey(palgrib? obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        protected override string GetDefaultOrder()
        {
            return "it.NUMALG_AR";
        }
    }
}
