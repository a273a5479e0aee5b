/*
 * Reads gtierso observation rows for a third and keys them by NUMENR_XX, with 0 for a null record.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;
using System.Threading.Tasks;
using BriroDor.Base;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl;

public class ThirdObservationsManager : AbstractManager<gtierso, uint>, IThirdObservationsManager
{
    /// <summary>
    /// Returns every row whose CODTIE_TI equals the third, in no set order and without
    /// de-duplication.
    /// </summary>
    public async Task<IList<gtierso>> GetObservations(ILanteNiaDal dal, string third)
    {
        return await ((IEfDal)dal).Context.Set<gtierso>().Where(observ => observ.CODTIE_TI.Equals(third)).ToListAsync();
    }
    public override uint GetKey(gtierso obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
