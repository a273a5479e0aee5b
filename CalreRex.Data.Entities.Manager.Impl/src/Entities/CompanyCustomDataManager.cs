/*
 * Reuses AbstractCustomDataManager entirely, configuring it with the "PSOC" name, the
 * caller-supplied part index and the constant 5.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Impl.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Model;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class CompanyCustomDataManager : AbstractCustomDataManager, ICompanyCustomDataManager
    {
        public CompanyCustomDataManager(int idxPart) : base("PSOC", idxPart, 5)
        {
            
        }
    }
}
