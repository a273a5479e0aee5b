/*
 * Reads third-party records (ptiersp) through an Entity Framework context reached by casting the
 * data-access object to IEfDal. Code lookups pass through AddFiltres, which limits results to the
 * user's authorized companies by joining either plivsoc or ptiesop, depending on the company type,
 * and then applies optional CAF, buyer and CIVC filters. Address lookups read ptiersa directly,
 * with no rights filtering. Code lists and code maps are built on the base class's
 * CreateObjectQuery, driven by FindOptions.
 */
using Id.Common.Tools;
using System.Linq.Dynamic.Core;
using Id.Common.Introspection;
using System.Linq.Expressions;
using BriroDor.Base;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Rights;
using Id.Common.Query;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class ThirdManager : AbstractManager<ptiersp, uint>, IThirdManager
    {
        /// <summary>
        /// A null record yields key 0.
        /// </summary>
        public override uint GetKey(ptiersp obj)
        {
            return obj is not null ? obj.NUMENR_XX : 0;
        }

        /// <summary>
        /// The filter is optional. GetThirdsByCodes calls this without one, so only the
        /// company-rights restriction applies there.
        /// </summary>
        protected  async Task<IQueryable<ptiersp>> AddFiltres(IEfDal efDal, IQueryable<ptiersp> query, CompanyTypeFilter companyType, UserContext context, ThirdFilter? filter = null)
        {
            var entityRights = new EntityRights(efDal, context);

            // When the user lacks access to every company, or a company filter is given, the
            // company join runs first. The CAF, buyer and CIVC filters below are then applied
            // on top of it.
            if (!(await entityRights.HasAllCompanies()) || !string.IsNullOrEmpty(filter?.Company))
            {
                var societes = await entityRights.GetAuthorizedCompanies();

                if (companyType == CompanyTypeFilter.Legal)
                {
                    // Rows whose company code is empty are kept whatever the authorized list
                    // holds. A third linked to several companies comes back once per matching
                    // link, so callers need Distinct.
                    var q = query.Join(efDal.Context.Set<plivsoc>(), tiers => tiers.CODTIE_TI, soc => soc.CODTIE_TI, (ptiersp, plivsoc)
                     => new { ptiersp, plivsoc }).Where(x => x.plivsoc.CODSOC_SO.Equals("") || societes.Contains(x.plivsoc.CODSOC_SO));

                    if (!string.IsNullOrEmpty(filter?.Company))
                    {
                        // The requested company narrows the join, but rows with an empty company
                        // code still pass.
                        q = q.Where(x => x.plivsoc.CODSOC_SO.Equals(filter.Company) || x.plivsoc.CODSOC_SO.Equals(""));
                    }

                    query = q.Select(x => x.ptiersp);
                }
                else
                {
                    // Same join as the legal branch, but against ptiesop.
                    var q = query.Join(efDal.Context.Set<ptiesop>(), tiers => tiers.CODTIE_TI, soc => soc.CODTIE_TI, (ptiersp, ptiesop)
                      => new { ptiersp, ptiesop }).Where(x => x.ptiesop.CODSOC_SO.Equals("") || societes.Contains(x.ptiesop.CODSOC_SO));

                    if (!string.IsNullOrEmpty(filter?.Company))
                    {
                        q = q.Where(x => x.ptiesop.CODSOC_SO.Equals(filter.Company) || x.ptiesop.CODSOC_SO.Equals(""));
                    }

                    query = q.Select(x => x.ptiersp);
                }
            }

            if (filter is not null)
            {
                // An enum value whose Description is empty or null adds no condition. The buyer
                // filter below follows the same rule.
                var caf = filter.CAF.Description();
                if (!string.IsNullOrEmpty(caf))
                {
                    query = query.Where(x => x.DSTCAF_TI.Equals(caf));
                }
                var destinataire = filter.Buyer.Description();
                if (!string.IsNullOrEmpty(destinataire))
                {
                    query = query.Where(x => x.DSTTYP_TI.Equals(destinataire));
                }

                // The CIVC number must match exactly.
                if (!string.IsNullOrEmpty(filter?.CivcNumber))
                {
                    query = query.Where(x=>x.NOCIVC_XX.Equals(filter.CivcNumber));
                }
            }


            return query;
        }

        public async Task<IList<ptiersa>> GetAddresses(ILanteNiaDal dal, IList<string> id, string  type)
        {
            var efDal = (IEfDal)dal;

            // Only addresses whose type equals the given value exactly are returned. Codes with no
            // addresses are simply absent from the list.
            return await efDal.Context.Set<ptiersa>().Where(x => id.Contains(x.CODTIE_TI) && x.TYPADR_TI == type).ToListAsync();

        }
        public async Task<IList<ptiersa>> GetAddresses(ILanteNiaDal dal, IList<string> id)
        {
            var efDal = (IEfDal)dal;

            // Returns every address for the given codes, of any type.
            return await efDal.Context.Set<ptiersa>().Where(x => id.Contains(x.CODTIE_TI)).ToListAsync();

        }
        public virtual async Task<IList<Entity>> GetThirdsByCodes(ILanteNiaDal dal, IList<string> id, CompanyTypeFilter companyType, UserContext context)
        {
            var efDal = (IEfDal)dal;

            // Only thirds whose code is in the given list are selected before rights filtering.
            IQueryable<ptiersp> query = efDal.Context.Set<ptiersp>().Where(x => id.Contains(x.CODTIE_TI));

            query = await AddFiltres(efDal, query, companyType, context);
            // Distinct collapses the duplicate rows produced by the company join.
            var res = query.Distinct().ToList();

            var entities = new List<Entity>();
            foreach (var r in res)
            {
                var e = new Entity();
                e.Third = r;
                entities.Add(e);
            }
            return entities;

            
        }

        public async Task<IList<string>> GetThirdCodes(ILanteNiaDal dal, FindOptions options)
        {
            var efDal = (IEfDal)dal;
            // Only the code column is projected, so full records are not loaded.
            return await base.CreateObjectQuery(dal, options, true).Select(x => x.CODTIE_TI).ToListAsync();
           
        }

        public async Task<ThirdCodeMap> GetCodesMap(ILanteNiaDal dal, FindOptions options, String codeColumn)
        {
            var efDal = (IEfDal)dal;

            // Builds a dynamic projection of the requested column plus CODTIE_TI. For example,
            // "NOCIVC_XX" produces "NOCIVC_XX, CODTIE_TI". The name must be a ptiersp property for
            // the projection to work.
            var queryCodes = base.CreateObjectQuery(dal, options, true).Select(BriroDor.EntityFramework.Base.EfTools.DynamicSelectGenerator<ptiersp>(codeColumn + ", CODTIE_TI")).AsQueryable();
            ThirdCodeMap map = new ThirdCodeMap();

            var introp = IntrospectionHelper.GetIntrospectionHelper(typeof(ptiersp));
            foreach (var qc in queryCodes.ToList())
            {
                // The projected row has no static type, so the requested column is read by name
                // through introspection.
                map.Add(qc.CODTIE_TI, introp.GetProperty(qc, codeColumn));
            }

            return map;
        }

    }
}
