/*
 * Manages mvtpoa records keyed by NUMENR_XX, with 0 for a null object, and lists the distinct
 * NUMMVT_MV values among the records picked by the given find options.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    public class MovementOenologicalProductAddingManager : AbstractManager<mvtpoa, uint>, 
                                                        IMovementOenologicalProductAddingManager
    {
        public override uint GetKey(mvtpoa obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<IList<string>> GetMovementId(ILanteNiaDal dal, Id.Common.Query.FindOptions options)
        {
            IEfDal efDal = (IEfDal)dal;

            // Distinct runs inside the query, so a movement id shared by several records comes
            // back once; no matching record gives an empty list.
            return await CreateQueryable(dal, options, false).Select(x => x.NUMMVT_MV).Distinct().ToListAsync();
        }

    }
}
