/*
 * Loads billing documents in two steps that share one dictionary keyed by IDTCAL_CE.
 * LoadDocumentsHeader builds one BillingDocument per header of the asked kind in the user's
 * companies, with left-joined document type, three thirds and PDF row. LoadDocumentAppendices
 * reads the Lines already on those documents and gives each line the prices of its rubric and
 * year. LoadDocumentsHeader never sets Lines, so the second step finds lines only where other code
 * filled them between the two calls.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation
{
    public partial class BillingDocumentManager
    {
        /// <summary>
        /// Headers of the documents of the kind that match the options, in the companies the user
        /// may see, keyed by IDTCAL_CE, with their thirds, document type and PDF checksum.
        /// </summary>
        private async Task<IDictionary<string, BillingDocument>> LoadDocumentsHeader(ILanteNiaDal dal, DocumentKind kind, UserContext context, FindOptions options)
        {
            // Empty when the user has no company list; otherwise it holds one entry per distinct
            // IDTCAL_CE.
            var documents = new Dictionary<string, BillingDocument>();
            var companies = await new EntityRights(dal, context).GetAllCompanies();
            // A null company list ends the load with an empty dictionary rather than querying
            // without a company filter.
            if (companies == null)
            {
                return documents;
            }

            // Document type codes for the kind; only headers whose CODCPT_CE is among them are
            // kept.
            var types = await GetTypesDocuments(dal, kind);
            var efContext = ((IEfDal)dal).Context;
            // One set of thirds joined three times, once per third column on the header, each
            // under its own key.
            var thirds = efContext.Set<ptiersp>();
            // Every join is a left join through DefaultIfEmpty, so a header with no type, third or
            // PDF still yields a row with nulls there. A join that matches several rows yields
            // several rows for one header.
            var query = from header in CreateQueryable(dal, options)
                        where types.Contains(header.CODCPT_CE) && companies.Contains(header.CODSOC_SO)
                        join type in efContext.Set<ptypcpt>() on header.CODCPT_CE equals type.CODTYP_TC into docTypes
                        from type in docTypes.DefaultIfEmpty()
                        join invoiced in thirds on header.TIEFAC_CE equals invoiced.CODTIE_TI into invoicedThirds
                        from invoiced in invoicedThirds.DefaultIfEmpty()
                        join buyer in thirds on header.TIEACH_CE equals buyer.CODTIE_TI into buyers
                        from buyer in buyers.DefaultIfEmpty()
                        join press in thirds on header.TIEPRS_CE equals press.CODTIE_TI into presses
                        from press in presses.DefaultIfEmpty()
                        join pdf in efContext.Set<pcaldoc>() on header.IDTCAL_CE equals pdf.IDTCAL_CE into pdfs
                        from pdf in pdfs.DefaultIfEmpty()
                        select new { header, type, invoiced, buyer, press, pdf };

            // Assigning by key instead of Add means duplicate rows for one IDTCAL_CE do not throw.
            // For example, two pcaldoc rows for one header give two rows, and the one read last
            // decides PdfInformations.
            foreach (var row in await query.ToListAsync())
            {
                // The invoiced and buyer thirds are always described, with null name and title
                // when no third matched. A null or empty TIEPRS_CE gives no press third at all.
                documents[row.header.IDTCAL_CE] = new BillingDocument
                {
                    Header = row.header,
                    DocumentType = row.type,
                    InvoicedThird = Describe(row.header.TIEFAC_CE, row.invoiced),
                    BuyerThird = Describe(row.header.TIEACH_CE, row.buyer),
                    PressThird = string.IsNullOrEmpty(row.header.TIEPRS_CE) ? null : Describe(row.header.TIEPRS_CE, row.press),
                    PdfInformations = row.pdf == null ? null : new PdfContractSumUp { Identifier = row.pdf.NUMENR_XX, Checksum = row.pdf.HASHDC_XX }
                };
            }
            return documents;
        }

        /// <summary>
        /// Keeps the header's code even when the join found no third, so an unknown code gives a
        /// ThirdCode with a null ThirdName and Title.
        /// </summary>
        private static ThirdDescription Describe(string code, ptiersp? third)
        {
            return new ThirdDescription { ThirdCode = code, ThirdName = third?.NOMTIE_TI, Title = third?.CIVILE_XX };
        }

        /// <summary>
        /// Gives each loaded line the unit prices of the price annex rubric it was billed on, for
        /// the price year of the line.
        /// </summary>
        private async Task LoadDocumentAppendices(ILanteNiaDal dal, IDictionary<string, BillingDocument> documents)
        {
            // Documents whose Lines is null are skipped; the lines of all other documents are
            // flattened so one price query serves them all.
            var lines = documents.Values.Where(d => d.Lines != null).SelectMany(d => d.Lines).ToList();
            // With no lines, no price query is sent.
            if (lines.Count == 0)
            {
                return;
            }

            // Filtering on distinct years and distinct rubrics separately can fetch extra pairs.
            // Lines on (2023, R1) and (2024, R2) also bring back (2023, R2), which the in-memory
            // join below drops.
            var years = lines.Select(l => l.Line.ANNPRX_CD).Distinct().ToList();
            var rubrics = lines.Select(l => l.Line.CODRUB_RU).Distinct().ToList();
            var prices = await ((IEfDal)dal).Context.Set<panxrub>()
                .Where(r => years.Contains(r.ANNEEV_XX) && rubrics.Contains(r.CODRUB_RU))
                .ToListAsync();

            // Joins in memory on year and rubric together; a line with no price row for its pair
            // gets no PriceAnnex and keeps whatever it had.
            var data = from line in lines
                       join price in prices on new { Annee = line.Line.ANNPRX_CD, line.Line.CODRUB_RU } equals new { Annee = price.ANNEEV_XX, price.CODRUB_RU }
                       select new QueryDonnneeAnnexe
                       {
                           IdentDocument = line.Line.IDTCAL_CE,
                           IdentLigne = line.Line.NUMLIG_CD.ToString(),
                           Annee = price.ANNEEV_XX,
                           Annexe = price.CODANX_AN,
                           Donnees = new AnnexData
                           {
                               Category = line.Line.CODCAR_RC,
                               Rubric = price.CODRUB_RU,
                               Article = line.Line.CODART_AR,
                               Timeline = line.Line.CODECH_EC,
                               UnitPrice = price.PRXFAC_AN
                           }
                       };

            // Grouping by document, line number and annex means a line priced under two annex
            // codes forms two groups.
            foreach (var group in data.GroupBy(d => new { d.IdentDocument, d.IdentLigne, d.Annexe }))
            {
                // Matches the line by document and line number compared as text, and takes the
                // first match. When one line has two annex groups, the later group overwrites
                // PriceAnnex, so only one annex is kept.
                var line = lines.First(l => l.Line.IDTCAL_CE == group.Key.IdentDocument && l.Line.NUMLIG_CD.ToString() == group.Key.IdentLigne);
                line.PriceAnnex = new UnitPriceAnnex { AnnexCode = group.Key.Annexe, Data = group.Select(g => g.Donnees).ToList() };
            }
        }
    }
}
