/*
 * Data managers for delivery tables: consolidations, receptions, transmissions, transfers, imports
 * and transcodings. Each reads its uint key from NUMENR_XX and gives 0 for a null row. Query
 * methods cast the given data access layer to IEfDal and build LINQ queries on its Entity
 * Framework context, so a dal of another type fails with an invalid cast. Deliveries are combined
 * with articles (particl, on CODART_AR) and articles with units (punifac, on CODUNI_UF) through
 * left joins, so a missing article or unit gives null fields instead of dropping the delivery.
 * Reception lookups reject a null or empty key before querying.
 */
using CalreRex.Data.Entities.Manager.Deliveries;
using CalreRex.Data.Entities.Manager.Impl.Declarative;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Id.Common.Query;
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
        /// Joins consolidation rows to their article and returns the article of the first row whose
        /// eight listed columns all equal the empty string. It returns null when no row qualifies
        /// or the qualifying row's article code has no article.
        /// </summary>
        public async Task<particl> GetDefaultArticle(ILanteNiaDal dal)
        {
            var context = ((IEfDal)dal).Context;
            var consolidationSet = context.Set<pappoar>();
            var articleSet = context.Set<particl>();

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
        /// Returns all rows whose CODREC_RA equals key; an empty key throws ArgumentNullException
        /// just like a null one, before any query runs.
        /// </summary>
        public async Task<IList<papxrpt>> GetCorrespondanceReceptionApports(ILanteNiaDal dal, string key)
        {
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
        public override uint GetKey(papport obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Deliveries of the year for the given thirds, with their article and the label of the
        /// article's unit when they exist.
        /// </summary>
        public async Task<IList<Delivery>> GetDeliveries(ILanteNiaDal dal, string year, IList<string> thirds)
        {
            var context = ((IEfDal)dal).Context;
            // thirds.Contains becomes an IN filter on CODTIE_TI, so an empty list returns nothing.
            // A delivery with no matching article gets a null Article and LibUnite. A delivery
            // whose article code matches several articles comes back once per match.
            var query = from delivery in context.Set<papport>()
                        where delivery.ANNEEV_XX == year && thirds.Contains(delivery.CODTIE_TI)
                        join article in context.Set<particl>() on delivery.CODART_AR equals article.CODART_AR into articles
                        from article in articles.DefaultIfEmpty()
                        join unit in context.Set<punifac>() on article.CODUNI_UF equals unit.CODUNI_UF into units
                        from unit in units.DefaultIfEmpty()
                        select new Delivery { Papport = delivery, Article = article, LibUnite = unit.LIBUNI_UF };
            return await query.ToListAsync();
        }

        /// <summary>
        /// Delivered quantities summed per year, third, article and ranking, as delivery stock.
        /// </summary>
        public async Task<IList<DeliveryStock>> GetStockState(ILanteNiaDal dal, FindOptions options = null, bool withNulStock = false)
        {
            var context = ((IEfDal)dal).Context;
            // Rows come from the base CreateQueryable with the caller's options, and the same left
            // joins as GetDeliveries add labels. Quantities are summed per year, third, article
            // code and label, unit code and label, and PSAPPL_PP. For example, two deliveries of
            // one article and ranking with quantities 30 and -30 form one group with Quantite 0.
            var query = from delivery in CreateQueryable(dal, options, false)
                        join article in context.Set<particl>() on delivery.CODART_AR equals article.CODART_AR into articles
                        from article in articles.DefaultIfEmpty()
                        join unit in context.Set<punifac>() on article.CODUNI_UF equals unit.CODUNI_UF into units
                        from unit in units.DefaultIfEmpty()
                        group delivery.QUANTI_PP by new
                        {
                            delivery.ANNEEV_XX, delivery.CODTIE_TI, delivery.CODART_AR, article.LIBART_AR,
                            article.CODUNI_UF, unit.LIBUNI_UF, delivery.PSAPPL_PP
                        } into g
                        select new DeliveryStock
                        {
                            Annee = g.Key.ANNEEV_XX,
                            Livreur = g.Key.CODTIE_TI,
                            CodeArticle = g.Key.CODART_AR,
                            LibelleArticle = g.Key.LIBART_AR,
                            CodeUnite = g.Key.CODUNI_UF,
                            LibelleUnite = g.Key.LIBUNI_UF,
                            CodeClassement = g.Key.PSAPPL_PP,
                            Quantite = g.Sum(),
                            Type = StockType.Delivery
                        };
            var result = await query.ToListAsync();
            // Zero totals are removed in memory after the query unless withNulStock is true, so
            // the 30 and -30 group above is dropped by default.
            return withNulStock ? result : result.Where(x => x.Quantite != 0).ToList();
        }
    }

    public class DeliveryReceptionManager : AbstractManager<papxrec, uint>, IDeliveryReceptionManager
    {
        public override uint GetKey(papxrec obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Returns every reception whose IDTEMT_EA equals idEmt; an empty idEmt throws
        /// ArgumentNullException like a null one, before any query.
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
        /// Returns every transcoding row whose CODREC_RA equals key, throwing ArgumentNullException
        /// first for a null or empty key.
        /// </summary>
        public async Task<IList<papxrcd>> GetTranscoding(ILanteNiaDal dal, string key)
        {
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(nameof(key), "Sender ID can't be null or an empty string");

            return await ((IEfDal)dal).Context.Set<papxrcd>().Where(app => app.CODREC_RA == key).ToListAsync();
        }
    }
}
