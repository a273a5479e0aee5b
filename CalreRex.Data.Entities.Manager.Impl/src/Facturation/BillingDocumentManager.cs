/*
 * Reads billing documents, optionally with their lines, appendices and timelines, and creates new
 * documents with a generated number. Reading starts from headers keyed by a string document
 * identifier, which is matched against IDTCAL_CE. The same BillingDocument objects are then filled
 * in batches of 100 keys. Creating a document takes the next counter value and a prefix laid out
 * by the type manager. The header is stored first, and its timelines are stored after it with the
 * header's new identifier.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Tools;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation
{    
    public partial class BillingDocumentManager: AbstractManager<pcalent, uint>, IBillingDocumentManager
    {
        /// <summary>
        /// Details, appendices and timelines are loaded only when withDetails is true, so
        /// withAppendices and withRenewals have no effect otherwise.
        /// </summary>
        public async Task<IList<BillingDocument>> GetDocuments(ILanteNiaDal dal, DocumentKind kind, UserContext context, FindOptions options, bool withDetails, bool withAppendices = false, bool withRenewals = false)
        {
            var documents = await LoadDocumentsHeader(dal, kind, context, options);

            if (withDetails)
            {
                // Batches keep each Contains key list, and so each query, to at most 100
                // identifiers; 250 headers give batches of 100, 100 and 50.
                const int chunkSize = 100;
                for (var i = 0; i < documents.Count; i += chunkSize)
                {
                    // The sub-dictionary holds the same BillingDocument objects, so filling it
                    // also fills the documents returned at the end.
                    var sub = documents.Skip(i).Take(chunkSize).ToDictionary(x => x.Key, x => x.Value);
                    await LoadDocumentDetails(dal, sub);

                    if (withAppendices)
                    {
                        await LoadDocumentAppendices(dal, sub);
                    }

                    if (withRenewals)
                    {
                        await LoadDocumentRenewals(dal, sub);
                    }
                }
            }
            
            return new List<BillingDocument>(documents.Values);
        }

        /// <summary>
        /// Attaches each document's pcaldet rows as InvoiceLine entries; sorting by document and
        /// then NUMLIG_CD leaves every Lines list in line-number order.
        /// </summary>
        private async Task LoadDocumentDetails(ILanteNiaDal dal, IDictionary<string, BillingDocument> documents)
        {
            if (documents.Count <= 0)
            {
                return;
            }

            var efDal = (IEfDal)dal;
            var qLines =  efDal.Context.Set<pcaldet>()
                .Where(ligne => documents.Keys.Contains(ligne.IDTCAL_CE))
                .OrderBy(ligne => ligne.IDTCAL_CE)
                .ThenBy(ligne =>ligne.NUMLIG_CD);

            foreach (var ligne in await qLines.ToListAsync())
            {
                var lineEntry = new InvoiceLine
                {
                    Line = ligne
                   
                };

                // The key is always present, because the query only returns rows whose IDTCAL_CE
                // is among the keys. The list is created on first use, so a document with no lines
                // keeps Lines as it was.
                var invoice = documents[ligne.IDTCAL_CE];
                invoice.Lines ??= new List<InvoiceLine>();
                documents[ligne.IDTCAL_CE].Lines.Add(lineEntry);
            }
        }

        private async Task LoadDocumentRenewals(ILanteNiaDal dal, IDictionary<string, BillingDocument> documents)
        {
            if (documents.Count <= 0)
            {
                return;
            }

            var efDal = (IEfDal)dal;
            // Ordered only by document, so the timelines of one document keep whatever order the
            // database returns.
            var q = efDal.Context.Set<pcalech>().Where(echeance => documents.Keys.Contains(echeance.IDTCAL_CE))
                .OrderBy(echeance => echeance.IDTCAL_CE);

            foreach (var ech in await q.ToListAsync())
            {
                documents[ech.IDTCAL_CE].Timelines ??= new List<pcalech>();
                documents[ech.IDTCAL_CE].Timelines.Add(ech);
            }
        }

        /// <summary>
        /// Maps a kind to its nature codes; for example, Facture gives FAC and ACO, and any
        /// unlisted kind throws ArgumentException.
        /// </summary>
        private IList<string> GetNaturesDocument(DocumentKind kind)
        {
            return kind switch
            {
                DocumentKind.Calcul => new List<string> { "CAL" },
                DocumentKind.Commande => new List<string> { "CMD", "PRF" },
                DocumentKind.Facture => new List<string> { "FAC", "ACO" },
                _ => throw new ArgumentException("Unhandled document kind " + kind)
            };
        }

        /// <summary>
        /// Resolves, through the type manager, the type codes whose nature belongs to the given
        /// kind.
        /// </summary>
        private async Task<IList<string>> GetTypesDocuments(ILanteNiaDal dal, DocumentKind kind)
        {
            var manager = ManagerFactory.GetManager<IBillingDocumentTypeManager>();
            
            return await manager.GetTypesForNature(dal, this.GetNaturesDocument(kind));
        }
        
        public override uint GetKey(pcalent obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
        
        private class QueryDonnneeAnnexe
        {
            public string IdentDocument { get; set; }
            public string IdentLigne { get; set; }
            public string Annee { get; set; }
            public string Annexe { get; set; }
            public AnnexData Donnees { get; set; }
        }

        /// <summary>
        /// Timelines is enumerated without a null check, so it must be set on every document; only
        /// headers and timelines are created here.
        /// </summary>
        public async Task SetDocuments(ILanteNiaDal dal, IList<BillingDocument> listDocuments)
        {
            var echeanceManager = ManagerFactory.GetManager<IBillingDocumentTimelineManager>();
            var counterManager = ManagerFactory.GetManager<ICounterManager>();
            var typeDocumentManager = ManagerFactory.GetManager<IBillingDocumentTypeManager>();
            
            foreach (var document in listDocuments)
            {
                // The counter code and the year select the sequence; with prefix "FA0124" and next
                // id 17, NUMDOC_CE becomes "FA012417".
                var nextID = (await counterManager.GetNextId(dal, document.Header.CODCPT_CE, document.Header.ANNEEV_XX)).ToString();
                var counter = await typeDocumentManager.GetCounterInformations(dal, document.Header.CODCPT_CE);
                var prefix = typeDocumentManager.GetNextPrefix(counter, document);
                
                document.Header.NUMDOC_CE = prefix + nextID;               
                // The identifier is set before the header is created, so each timeline below can
                // copy it.
                document.Header.IDTCAL_CE = IdGen.GetId();
                
                await CreateAsync(dal, document.Header);
                
                foreach (var ech in document.Timelines)
                {
                    ech.IDTCAL_CE = document.Header.IDTCAL_CE;
                    await echeanceManager.CreateAsync(dal, ech);
                }
            }
        }
    }
}
