/*
 * Manages gpardiv rows and builds SyncParam pairs: each gpardiv row whose TYPPAR_PH equals SYNCHR
 * is joined to the gapplic row whose CODAPL_AP equals its CODPA3_PH, and each joined pair becomes
 * one SyncParam.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class MiscParameterManager : AbstractManager<gpardiv, uint>, IMiscParameterManager
    {
        public override uint GetKey(gpardiv obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<IList<SyncParam>> GetSynchronizationParameters(ILanteNiaDal dal)
        {
            var ctx = ((IEfDal) dal).Context;
            var syncParams = new List<SyncParam>();

            // This is an inner join, so a gpardiv row with no matching gapplic row is dropped, and
            // a row matching several gapplic rows appears once for each match.
            var params2 = await ctx.Set<gpardiv>()
                .Join(
                    ctx.Set<gapplic>(),
                    param => param.CODPA3_PH,
                    appli => appli.CODAPL_AP,
                    (param, appli) => new {param, appli})
                .Where(h => h.param.TYPPAR_PH.Equals("SYNCHR"))
                .Select(h => new {h.param, h.appli})
                .ToListAsync();
            // Copies each anonymous pair into a SyncParam in the order the query returned them.
            foreach (var pair in params2)
            {
                syncParams.Add(new SyncParam
                {
                    Parameter = pair.param,
                    Application = pair.appli
                });
            }

            return syncParams;
        }
    }
}
