/*
 * Manages mvtope records keyed by NUMENR_XX, with 0 for a null object, and lists the distinct
 * NUMMVT_MV values of the records picked by the find options.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    public class MovementOperationManager : AbstractManager<mvtope, uint>, 
                                                        IMovementOperationManager
    {
        public override uint GetKey(mvtope obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<IList<string>> GetMovementId(ILanteNiaDal dal, Id.Common.Query.FindOptions options)
        {
            IEfDal efDal = (IEfDal)dal;

            // Distinct runs in the query, so each movement id appears once however many operations
            // share it; no match gives an empty list.
            return await CreateQueryable(dal, options, false).Select(x => x.NUMMVT_MV).Distinct().ToListAsync();
        }
    }
}
