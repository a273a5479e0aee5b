using CalreRex.Data.Entities.Manager.Deliveries;
using CalreRex.Data.Entities.Manager.Impl.Declarative;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Impl.Deliveries
{
    public class ArticleConsolidationManager : AbstractManager<pappoar, uint>, IArticleConsolidationManager
    {
        public override uint GetKey(pappoar obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Returns the article joined to the first consolidation row whose eight qualifier columns
        /// are all empty strings, or null if none matches.
        /// </summary>
        public async Task<particl> GetDefaultArticle(ILanteNiaDal dal)
        {
            // The cast throws InvalidCastException if the dal is not an IEfDal.
            var context = ((IEfDal)dal).Context;
            var consolidationSet = context.Set<pappoar>();
            var articleSet = context.Set<particl>();

            // No OrderBy, so when several rows match, which one comes back is up to the database.
            return await consolidationSet
                .Join(
                    articleSet,
                    conso => conso.CODART_AR,
                    article => article.CODART_AR,
                    (conso, article) => new { conso, article }
                )
                .Where(h => h.conso.GENOPE_TO == ""
                    && h.conso.LLDENO_PP == ""
                    && h.conso.PRODEC_PP == ""
                    && h.conso.PSAPPL_PP == ""
                    && h.conso.PSCEPA_PP == ""
                    && h.conso.PSDENO_PP == ""
                    && h.conso.PSDEST_PP == ""
                    && h.conso.SDCOMM_PP == ""
                )
                .Select(h => h.article)
                .FirstOrDefaultAsync();
        }
    }

    public class CorrespondenceDeliveryReceptionManager : AbstractManager<papxrpt, uint>, ICorrespondenceDeliveryReceptionManager
    {
        public override uint GetKey(papxrpt obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Returns every correspondence whose CODREC_RA equals the key; an empty list when none
        /// match.
        /// </summary>
        public async Task<IList<papxrpt>> GetCorrespondanceReceptionApports(ILanteNiaDal dal, string key)
        {
            // An empty key is rejected as well as null, both as ArgumentNullException.
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(nameof(key), "Sender ID can't be null or an empty string");

            return await ((IEfDal)dal).Context.Set<papxrpt>().Where(app => app.CODREC_RA == key).ToListAsync();
        }
    }

    public class DeliveriesTransferManager : AbstractManager<papptre, uint>, IDeliveriesTransferManager
    {
        public override uint GetKey(papptre obj) => obj?.NUMENR_XX ?? 0;
    }

    public class DeliveryManager : AbstractManager<papport, uint>, IDeliveryManager
    {
        /// <summary>
        /// Key is NUMENR_XX; a null delivery gives 0.
        /// </summary>
        public override uint GetKey(papport obj) => obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// Plain result holder with no behaviour; all properties start as null.
    /// </summary>
    public class OperationSearchResult
    {
        public string Identifier { get; set; }
        public string Operation { get; set; }
        public string OperationType { get; set; }
        public string OperationKind { get; set; }
    }

    public partial class DeliveryOperationHandler
    {
        private ILanteNiaDal dal;

        public DeliveryOperationHandler(ILanteNiaDal dal) => this.dal = dal;

        /// <summary>
        /// Searches by the delivery's IDENTI_PP; a null apport throws NullReferenceException here.
        /// </summary>
        public OperationSearchResult Search(papport apport, SearchType type, IList<string> searchValues) => Search(apport.IDENTI_PP, type, searchValues);
    }

    public class DeliveryReceptionManager : AbstractManager<papxrec, uint>, IDeliveryReceptionManager
    {
        public override uint GetKey(papxrec obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Matches on IDTEMT_EA with exact equality; an empty list means no reception for that
        /// sender.
        /// </summary>
        public async Task<IList<papxrec>> GetReceptionByIdtEmt(ILanteNiaDal dal, string idEmt)
        {
            if (string.IsNullOrEmpty(idEmt)) throw new ArgumentNullException(nameof(idEmt), "Sender ID can't be null or an empty string");

            return await ((IEfDal)dal).Context.Set<papxrec>().Where(app => app.IDTEMT_EA == idEmt).ToListAsync();
        }
    }

    public class DeliveryTransmissionManager : AbstractManager<papxemt, uint>, IDeliveryTransmissionManager
    {
        public override uint GetKey(papxemt obj) => obj?.NUMENR_XX ?? 0;
    }

    public class ImportedDeliveryManager : AbstractManager<papximp, uint>, IImportedDeliveryManager
    {
        public override uint GetKey(papximp obj) => obj?.NUMENR_XX ?? 0;
    }

    public class TranscodingDeliveryReceptionManager : AbstractManager<papxrcd, uint>, ITranscodingDeliveryReceptionManager
    {
        public override uint GetKey(papxrcd obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Looks up transcodings by CODREC_RA, the same column the correspondence lookup uses.
        /// </summary>
        public async Task<IList<papxrcd>> GetTranscoding(ILanteNiaDal dal, string key)
        {
            // Null or empty keys are refused before any query runs.
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(nameof(key), "Sender ID can't be null or an empty string");

            return await ((IEfDal)dal).Context.Set<papxrcd>().Where(app => app.CODREC_RA == key).ToListAsync();
        }
    }
}
