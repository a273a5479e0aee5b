/*
 * Lists pbpsdoc documents for one year, with optional filters on center, document number and
 * harvester. It builds one query over pbpsdoc and one over pbpesee. It inner-joins them on year,
 * center and document number. Each matching pair is projected into a WeighingBillDocumentAbstract,
 * and the composed query runs when ToListAsync is awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Id.Common.Interface;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing
{
    public class WeighingBillDocumentManager : AbstractManager<pbpsdoc, UInt32>, IWeighingBillDocumentManager
    {
        public override uint GetKey(pbpsdoc obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<IList<WeighingBillDocumentAbstract>> GetDocumentAbstracts(ILanteNiaDal dal, string year, string? center = null, string? docNumber = null, string? harvester = null)
        {
            // The dal must implement IEfDal, because both queries are built directly on its EF
            // Context.
            var efDal = dal as IEfDal;

            IQueryable<pbpsdoc> docQuery = efDal!.Context.Set<pbpsdoc>().Where(x => x.ANNEEV_XX.Equals(year));
            // A null or empty center or docNumber adds no filter on that column.
            if (!string.IsNullOrEmpty(center))
            {
                docQuery = docQuery.Where(x => x.CNTPES_XX.Equals(center));
            }
            if (!string.IsNullOrEmpty(docNumber))
            {
                docQuery = docQuery.Where(x => x.NUMERO_BP.Equals(docNumber));
            }

            IQueryable<pbpesee> billQuery = efDal.Context.Set<pbpesee>();
            // This filter narrows bills, so documents with no bill from that harvester drop out of
            // the inner join.
            if (!string.IsNullOrEmpty(harvester))
            {
                billQuery = billQuery.Where(x => x.LIVREU_XX.Equals(harvester));
            }
            
            // One row comes out per matching document and bill pair. A document with three
            // matching bills yields three identical abstracts, and a document with none yields no
            // row.
            var query = docQuery.Join(billQuery,
                doc => new { doc.ANNEEV_XX, doc.CNTPES_XX, doc.NUMERO_BP },
                bill => new { bill.ANNEEV_XX, bill.CNTPES_XX, bill.NUMERO_BP },
                (doc, bill) => new WeighingBillDocumentAbstract()
                {   Year = doc.ANNEEV_XX, Center = doc.CNTPES_XX, DocumentNumber = doc.NUMERO_BP, DocumentHash = doc.HASHDC_XX });

            return await query.ToListAsync();
        }
    }
}
