/*
 * Manages papient records keyed by NUMENR_XX and resolves a parameter code to an API definition
 * with its header rows, using two queries.
 */
using System.Linq;
using System.Threading.Tasks;
using BriroDor.EntityFramework.Core.Helpers;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Tools;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Tools
{
    public class ExternalApiManager : AbstractManager<papient, uint>, IExternalApiManager
    {
        public override uint GetKey(papient obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        protected override string GetDefaultOrder()
        {
            // Default sort is ORDRES_XX first, with CODAPI_AP breaking ties.
            return "it.ORDRES_XX, it.CODAPI_AP";
        }

        public async Task<ApiDefinition> GetFromParameter(ILanteNiaDal dal, string param)
        {
            var definitions = dal as IEfDal;
            var apiset = definitions.Context.Set<papient>();
            var paramset = definitions.Context.Set<ppargen>();
            // Joins papient to ppargen where VALEUR_PG equals CODAPI_AP, keeps rows whose
            // CODPAR_PG is param, and takes the first match.
            var result = await apiset.Join(paramset, api => new { api.CODAPI_AP }, par => new { CODAPI_AP = par.VALEUR_PG }, (api, par) => new { api, par }).Where(it => it.par.CODPAR_PG.Equals(param)).Select(row => new ApiDefinition()
            {
                Api = row.api
            }).FirstOrDefaultAsync();
            // No match returns null before any header query runs.
            if (null == result)
            {
                return null;
            }
            var headersset = definitions.Context.Set<papihdr>();
            // Loads the headers that share the API code; if there are none, the list is empty.
            var headers = await headersset.Where(hdr => hdr.CODAPI_AP.Equals(result.Api.CODAPI_AP)).ToListAsync();
            result.Headers = headers;
            return result;
        }
    }
}
