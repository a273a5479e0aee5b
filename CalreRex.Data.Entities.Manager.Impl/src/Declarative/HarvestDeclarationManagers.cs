/*
 * Data managers for harvest declaration details, surfaces and stored PDF documents, each reading
 * its uint key from NUMENR_XX and giving 0 for a null row. The PDF manager adds two read queries.
 * Both cast the given data access layer to IEfDal and run on its Entity Framework context. Both
 * filter documents by the harvester code in CODTIE_TI, and one also filters by year.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Declarative;
using CalreRex.Data.Entities.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Declarative
{
    public class HarvestDeclarationDetailManager : AbstractManager<pdrecde, uint>, IHarvestDeclarationDetailManager
    {
        public override uint GetKey(pdrecde obj) => obj?.NUMENR_XX ?? 0;
    }

    public class HarvestDeclarationSurfaceManager : AbstractManager<pdrecsu, uint>, IHarvestDeclarationSurfaceManager
    {
        public override uint GetKey(pdrecsu obj) => obj?.NUMENR_XX ?? 0;
    }

    public class PdfHarvestDeclarationManager : AbstractManager<pdrcdoc, uint>, IPdfHarvestDeclarationManager
    {
        public override uint GetKey(pdrcdoc obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Returns the ANNEEV_XX of every document for the harvester, one entry per row, so
        /// duplicates stay and an unknown harvester gives an empty list.
        /// </summary>
        public async Task<IList<string>> GetYearsForHarvester(ILanteNiaDal dal, string harvester)
        {
            return await ((IEfDal)dal).Context.Set<pdrcdoc>().Where(drdoc => drdoc.CODTIE_TI == harvester)
                                                            .Select(drdoc => drdoc.ANNEEV_XX).ToListAsync();
        }

        /// <summary>
        /// Returns the first document matching both harvester and year, or null when none does; the
        /// query sets no order, so with several matches the database picks which one comes back.
        /// </summary>
        public async Task<pdrcdoc> GetPdf(ILanteNiaDal dal, string harvester, string year)
        {
            return await ((IEfDal)dal).Context.Set<pdrcdoc>().Where(x => x.CODTIE_TI == harvester && x.ANNEEV_XX == year)
                                                            .FirstOrDefaultAsync();
        }
    }
}
