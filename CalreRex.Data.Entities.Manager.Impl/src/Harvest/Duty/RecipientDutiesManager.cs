/*
 * Reads recipient duty rows for a year and narrows them by company, harvester, recipient, product
 * and family. Only rows whose company is blank or among the user's authorized companies are kept.
 * Each private builder returns a deferred IQueryable, and GetDuties composes them into one
 * database query. The grouping and totals are then done in memory after ToListAsync.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Common;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Duty
{
    /// <summary>
    /// Gestionnaire des droits aux apports.
    /// </summary>
    public class RecipientDutiesManager : AbstractManager<pdrdest, uint>, IRecipientDutiesManager
    {
        /// <summary>
        /// Returns the whole pappell set and does not read the filter.
        /// </summary>
        private IQueryable<pappell> GetQueryClassements(IEfDal efDal, RecipientDutiesFilter filtre)
        {
            return efDal.Context.Set<pappell>();
        }

        /// <summary>
        /// The set is narrowed only when ProductFamily is non-empty, and then to that single family
        /// code.
        /// </summary>
        private IQueryable<pfampro> GetQueryFamillesProduits(IEfDal efDal, RecipientDutiesFilter filtre)
        {

            IQueryable<pfampro> q = efDal.Context.Set<pfampro>();

            if (!string.IsNullOrEmpty(filtre.ProductFamily))
            {
                q = q.Where(x => x.CODFAM_FD.Equals(filtre.ProductFamily));
            }

            return q;
        }

        /// <summary>
        /// The product and family conditions stack, so when both are set a product must match both
        /// codes.
        /// </summary>
        private IQueryable<pprorec> GetQueryProduits(IEfDal efDal, RecipientDutiesFilter filtre)
        {

            IQueryable<pprorec> q = efDal.Context.Set<pprorec>();

            if (!string.IsNullOrEmpty(filtre.Product))
            {
                q = q.Where(x => x.CODDEN_DM.Equals(filtre.Product));
            }

            if (!string.IsNullOrEmpty(filtre.ProductFamily))
            {
                q = q.Where(x => x.CODFAM_FD.Equals(filtre.ProductFamily));
            }
            return q;
        }

        /// <summary>
        /// The year is always required. Every other condition is added only when its filter value
        /// is present.
        /// </summary>
        private IQueryable<pdrdest> GetQueryDroits(IEfDal efDal, RecipientDutiesFilter filtre)
        {

            var q = efDal.Context.Set<pdrdest>().Where(x => x.ANNEEV_XX.Equals(filtre.Year));

            if (!string.IsNullOrEmpty(filtre.Company))
            {
                // Rows with an empty-string company code are kept alongside rows of the requested
                // company.
                q = q.Where(x => x.CODSOC_SO.Equals("") || x.CODSOC_SO.Equals(filtre.Company));
            }

            // A null or empty harvester list means no harvester restriction; the recipient list
            // below behaves the same way.
            if (filtre.Harvesters != null
                && filtre.Harvesters.Count > 0)
            {
                q = q.Where(x => filtre.Harvesters.Contains(x.LIVREU_XX));
            }

            if (filtre.Recipients != null
              && filtre.Recipients.Count > 0)
            {
                q = q.Where(x => filtre.Recipients.Contains(x.DESTIN_XX));
            }
            return q;
        }

        /// <summary>
        /// Extrait la clé primaire d'un droit destinataire.
        /// </summary>
        /// <param name="obj">Objet duquel on extrait la clé</param>
        /// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(pdrdest obj) => (obj != null ? obj.NUMENR_XX : 0);

        /// <summary>
        /// Duties of the recipients for the year, in the companies the user may see, summed per
        /// rule, recipient, commitment type, product family, product (not at family level) and
        /// ranking, and per harvester when asked; null when the user sees no company.
        /// </summary>
        public async Task<IList<RecipientDuties>> GetDuties(ILanteNiaDal dal, RecipientDutiesFilter filter, bool breakOnHarvester, UserContext context)
        {
            // The method returns null, not an empty list, when the user has no authorized company,
            // so callers must test for null.
            IList<string> companies = await new EntityRights(dal, context).GetAuthorizedCompanies();
            if (companies == null || companies.Count == 0)
                return null;

            // A hard cast: a dal that is not an IEfDal throws InvalidCastException here.
            IEfDal efDal = (IEfDal)dal;
            // The inner joins drop any duty whose product, or that product's family, is missing or
            // excluded by the filter. The companies check applies authorization on top of
            // filter.Company.
            var rows = await (from droit in GetQueryDroits(efDal, filter)
                              where droit.CODSOC_SO == "" || companies.Contains(droit.CODSOC_SO)
                              join produit in GetQueryProduits(efDal, filter) on droit.CODDEN_DM equals produit.CODDEN_DM
                              join famille in GetQueryFamillesProduits(efDal, filter) on produit.CODFAM_FD equals famille.CODFAM_FD
                              select new { droit, famille.CODFAM_FD }).ToListAsync();

            // Grouping runs in memory. When breakOnHarvester is false, the harvester key is always
            // "", so all harvesters merge. At Family level the product key is "", so, for example,
            // rows for products P1 and P2 with the same rule, recipient, type, family and ranking
            // become one group.
            return rows
                .GroupBy(r => new
                {
                    Harvester = breakOnHarvester ? r.droit.LIVREU_XX : "",
                    r.droit.CODRGL_RL,
                    r.droit.DESTIN_XX,
                    r.droit.TYPENG_EN,
                    r.CODFAM_FD,
                    Product = filter.Level == DutyLevel.Family ? "" : r.droit.CODDEN_DM,
                    r.droit.CODAPP_AP
                })
                .Select(g =>
                {
                    // Each row's three weight columns are folded into one situation through
                    // Accumulate, in row order.
                    var situation = new HarvestSituation();
                    foreach (var r in g)
                    {
                        situation.Accumulate(new HarvestSituation(r.droit.KILDRO_DR, r.droit.KILLIV_DR, r.droit.KILEXT_DR));
                    }
                    // PartialArea is the sum of SURFCO_SU over every row in the group.
                    return new RecipientDuties
                    {
                        Harvester = g.Key.Harvester,
                        CommitmentRule = g.Key.CODRGL_RL,
                        Recipient = g.Key.DESTIN_XX,
                        CommitmentType = g.Key.TYPENG_EN,
                        ProductFamily = g.Key.CODFAM_FD,
                        Product = g.Key.Product,
                        Ranking = g.Key.CODAPP_AP,
                        PartialArea = g.Sum(r => r.droit.SURFCO_SU),
                        Situation = situation
                    };
                })
                .ToList();
        }
    }
}
