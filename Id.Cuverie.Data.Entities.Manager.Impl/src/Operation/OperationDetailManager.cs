/*
 * Reads operdet detail rows keyed by NUMENR_XX, and lists all the details belonging to one
 * operation code.
 */
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Operation;

public class OperationDetailManager : AbstractManager<operdet, uint>, IOperationDetailManager
{
    public override uint GetKey(operdet obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }

    /// <summary>
    /// Returns every operdet row whose CODOPE_OP equals the code, with no ordering applied; the dal
    /// must be an IEfDal.
    /// </summary>
    public async Task<IList<operdet>> GetDetails(ILanteNiaDal dal, string codeOperation)
    {
        return await ((IEfDal)dal).Context
            .Set<operdet>()
            .Where(x => x.CODOPE_OP.Equals(codeOperation))
            .ToListAsync();
    }
}
