/*
 * Manager for pbnqsoc records on the generic AbstractManager base, adding only the key lookup.
 */
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation;

public class CompanyBankAccountManager : AbstractManager<pbnqsoc, uint>, ICompanyBankAccountManager
{
    public override uint GetKey(pbnqsoc? obj)
    {
        // A null record maps to key 0.
        return obj?.NUMENR_XX ?? 0;
    }
}
