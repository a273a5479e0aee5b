/*
 * Turns center (pcentre) rows into lookups keyed by center code. It reads them through the base
 * manager's option-filtered query or straight from the EF context. Each method casts the DAL to
 * IEfDal, so it needs an Entity Framework backed DAL. GetKey supplies the record number as the
 * entity key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using Id.Common.Introspection;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System.Linq.Dynamic.Core;
#pragma warning disable CS1591

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class CenterManager : AbstractManager<pcentre, UInt32>, ICenterManager
    {

        public override uint GetKey(pcentre obj)
        {
            // A null center yields key 0.
            return obj?.NUMENR_XX ?? ((uint)0);
        }

        public async Task<IDictionary<string, string>> GetAllCenterPressMap(ILanteNiaDal dal,
            IList<string> centers)
        {
            var response = new Dictionary<string, string>();
            // The filter runs in the database and only the two needed columns are fetched; codes
            // not found in the table are simply absent from the map, and an empty list gives an
            // empty map.
            var results = await ((IEfDal)dal).Context.Set<pcentre>()
                .Where(centre => centers.Contains(centre.CODCEN_CN))
                .Select(centre => new { centre.CODCEN_CN, centre.CTIERS_CN }).ToListAsync();
            foreach (var result in results)
            {
                // The indexer assignment makes a repeated center code keep the value from the last
                // row returned.
                response[result.CODCEN_CN] = result.CTIERS_CN;
            }
            return response;
        }

        public async Task<IList<string>> GetCenterCodes(ILanteNiaDal dal, FindOptions options)
        {
            var efDal = (IEfDal)dal;
            // Only the CODCEN_CN column is projected, so the list holds codes in the order the
            // query returns them.
            return await CreateObjectQuery(dal, options, true).Select(x => x.CODCEN_CN).ToListAsync();
        }

        public async Task<CentreCodeMap> GetCodesMap(ILanteNiaDal dal, FindOptions options, string codeColumn)
        {
            var efDal = (IEfDal)dal;
            // The projection is built from text, so codeColumn must be a pcentre property name;
            // for example "CTIERS_CN" produces a select of "CTIERS_CN, CODCEN_CN".
            var query = CreateObjectQuery(dal, options, true).Select(EfTools.DynamicSelectGenerator<pcentre>(codeColumn + ", CODCEN_CN")).AsQueryable();
            var result = new CentreCodeMap();
            var transporterInfo = IntrospectionHelper.GetIntrospectionHelper(typeof(pcentre));
            foreach (var record in query.ToList())
                result.Add(record.CODCEN_CN, transporterInfo.GetProperty(record, codeColumn));
            return result;
        }
    }


}
