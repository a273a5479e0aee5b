/*
 * Manager for mvtaff rows, keyed by NUMENR_XX, that also reads the distinct NUMMVT_MV values of
 * rows matching given find options.
 */
using System.Collections.Generic;
using System.Linq;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Id.Common.Query;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement;

public class MovementLocationHelperManager : AbstractManager<mvtaff, uint>, IMovementLocationHelperManager
{
	public override uint GetKey(mvtaff obj)
	{
		// Null rows get key 0.
		if (obj != null)
		{
			return obj.NUMENR_XX;
		}
		return 0u;
	}

        public async System.Threading.Tasks.Task<IList<string>> GetMovementId(ILanteNiaDal dal, FindOptions options)
        {
            var efDal = (IEfDal)dal;
            // Distinct removes repeats, so a NUMMVT_MV shared by many rows is listed once.
            return await CreateQueryable(dal, options, false).Select(x => x.NUMMVT_MV).Distinct().ToListAsync();
        }
}
