/*
 * Loads company headers (psocene) together with their detail rows (psocend) and groups them into
 * CompanyHeader objects, one for each header code. GetQueryable builds the joined and sorted
 * query, which a predicate can narrow. RecordsToCompanyHeaders then folds the flat rows into
 * groups. Both public methods run the query first and fold second. The grouping is correct only
 * because the query sorts rows by header code, which keeps each header's rows adjacent.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class CompanyHeaderManager : AbstractManager<psocene, uint>, ICompanyHeaderManager
    {
        public override uint GetKey(psocene obj)
        {
            // A null header yields key 0.
            return obj?.NUMENR_XX ?? 0;
        }

        private IQueryable<HeaderDetailRecord> GetQueryable(IEfDal efDal, string company, Expression<Func<psocene, bool>> headerPredicate = null)
        {
            IQueryable<psocene> headerQuery = efDal.Context.Set<psocene>();
            if (headerPredicate != null)
            {
                headerQuery = headerQuery.Where(headerPredicate);
            }
            // This is an inner join on company and header code, so a header with no detail row
            // never appears. Within each header, details come newest start date first, then latest
            // end date first.
            return
                from header in headerQuery
                join detail in efDal.Context.Set<psocend>() on new { header.CODSOC_SO, header.CODESO_ES } equals new { detail.CODSOC_SO, detail.CODESO_ES }
                where header.CODSOC_SO.Equals(company)
                orderby header.CODESO_ES, detail.DATDEB_ES descending, detail.DATFIN_ES descending
                select new HeaderDetailRecord(header, detail);
        }

        public async Task<IList<CompanyHeader>> GetAllCompanyHeaders(ILanteNiaDal dal, string company)
        {
            var efDal = dal as IEfDal;
            var rawData = await GetQueryable(efDal, company).ToListAsync();
            return RecordsToCompanyHeaders(rawData);
        }

        private IList<CompanyHeader> RecordsToCompanyHeaders(IList<HeaderDetailRecord> rawData)
        {
            IList<CompanyHeader> results = new List<CompanyHeader>();
            CompanyHeader companyHeader = null;
            foreach (var detail in rawData)
            {
                // A new group starts whenever the header code differs from the previous row. For
                // example, rows A, A, B give two headers, with two details and one detail. Empty
                // input gives an empty list.
                if(companyHeader == null || !companyHeader.Header.CODESO_ES.Equals(detail.Header.CODESO_ES))
                {
                    companyHeader = new CompanyHeader(detail.Header, new List<psocend>() { detail.Detail });
                    results.Add(companyHeader);
                }
                else
                {
                    companyHeader.Details.Add(detail.Detail);
                }
            }
            return results;
        }

        public async Task<CompanyHeader> GetCompanyHeader(ILanteNiaDal dal, string company, string headerCode = null)
        {
            var efDal = dal as IEfDal;
            Expression<Func<psocene, bool>> predicate;
            // A null or empty headerCode selects the header flagged DEFAUT_ES. The result is the
            // first grouped header, which is the lowest code if several are flagged, or null if
            // none match.
            if(string.IsNullOrEmpty(headerCode))
            {
                predicate = (x => x.DEFAUT_ES == true);
            }
            else
            {
                predicate = (x=>x.CODESO_ES.Equals(headerCode));
            }
            var rawData = await GetQueryable(efDal, company, predicate).ToListAsync();
            return RecordsToCompanyHeaders(rawData).FirstOrDefault();
        }
    }
}
