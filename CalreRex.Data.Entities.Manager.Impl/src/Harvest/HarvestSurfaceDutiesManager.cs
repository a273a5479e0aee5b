/*
 * Builds harvest duty lines for each harvester from two sources: the year's pdrvdgs rows, and
 * surface rows put into the same column layout through a raw select text, both narrowed by
 * AddFilterByContext. GetDutiesWithBreaks turns each row into a HarvestSurfaceDuties with break
 * values in the order of the requested criteria. It then adds to each duty the quantity and weight
 * of the psurfac rows whose sharing columns match that duty. GetDuties can add a second,
 * company-level pass per harvester and attach its sub-duties to that harvester's lines.
 * GetDutiesBySharingMode sums the lines that share the same key fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Manager.Harvest.Common;
using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Model;
using Microsoft.EntityFrameworkCore;
using Id.Common;
using System.Data;
using CalreRex.Data.Base.Model;
using BriroDor.EntityFramework.Core;
using Z.Expressions;


namespace CalreRex.Data.Entities.Manager.Impl.Harvest
{
    /// <summary>
    /// Implémentation du gestionnaire de décomptes produit
    /// </summary>
    public partial class HarvestSurfaceDutiesManager : AbstractManager<pdrvdgs, uint>, IHarvestSurfaceDutiesManager
    {
        /// <summary>
        /// Obtention des décomptes produit par rupture
        /// </summary>
        /// <param name="breaks"></param>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public async Task<IList<HarvestSurfaceDuties>> GetDutiesWithBreaks(
            ILanteNiaDal dal,
            IList<BreakCriterion> breaks,
            HarvestSurfaceDutiesFilter filtre,
            UserContext context
            )
        {
            // Obtention du dal
            IEfDal efDal = (IEfDal)dal;

            // Initialisation du résultat
            var result = new List<HarvestSurfaceDuties>();

            // Fills result in place with one duty per returned row. It must finish before the loop
            // below, which only enriches the duties already in the list.
            await GetBreakDutiesForShares(dal, filtre, breaks, context, result);



            // Produits
            #region Produits
            foreach (HarvestSurfaceDuties droit in result)
            {
                // Keeps psurfac rows of the year where any of the five sharing columns equals the
                // duty's SharingMode and TIEEXB_SU equals its SharingThird. Example: with
                // SharingMode "M1" and SharingThird "T9", a row holding "M1" in PSUR03_SU and "T9"
                // in TIEEXB_SU matches, while a row holding "M1" in PSUR01_SU and "T8" does not.
                var queryShares = efDal.Context.Set<psurfac>().
                    Where(x => x.ANNEEV_XX.Equals(filtre.Year)).
                    Where(x => (
                    (x.PSUR01_SU.Equals(droit.SharingMode) && x.TIEEXB_SU.Equals(droit.SharingThird)) ||
                    (x.PSUR02_SU.Equals(droit.SharingMode) && x.TIEEXB_SU.Equals(droit.SharingThird)) ||
                    (x.PSUR03_SU.Equals(droit.SharingMode) && x.TIEEXB_SU.Equals(droit.SharingThird)) ||
                    (x.PSUR04_SU.Equals(droit.SharingMode) && x.TIEEXB_SU.Equals(droit.SharingThird)) ||
                    (x.PSUR05_SU.Equals(droit.SharingMode) && x.TIEEXB_SU.Equals(droit.SharingThird))));

                // The product and family filters only narrow the shared rows when they are set; a
                // null or empty value adds no restriction.
                if (!string.IsNullOrEmpty(filtre.Product))
                    queryShares = queryShares.Where(x => x.CODDEN_DM.Equals(filtre.Product));

                if (!string.IsNullOrEmpty(filtre.ProductFamily))
                    queryShares = queryShares.Where(x => x.CODFAM_FD.Equals(filtre.ProductFamily));

                // Obtention des épandages assoociés
                // Obtention de la somme des tonnages et du poids spécifique moyen associé
                var sumShare = await queryShares.
                    Select(x => x.QTEEXB_SU).
                    DefaultIfEmpty().
                    SumAsync(x => x);

                // Each row contributes its quantity times its specific weight. DefaultIfEmpty
                // gives one default element when nothing matches, so both sums return 0 instead of
                // failing. Example: rows (10, 0.8) and (5, 1.2) give sumShare 15 and sumShareTons
                // 8 + 6 = 14.
                var sumShareTons = await queryShares.
                    Select(x => x.QTEEXB_SU * x.PSUEXB_SU).
                    DefaultIfEmpty().
                    SumAsync(x => x);

                // Tonnage
                droit.Quantity += sumShare;
                // WeightTons is accumulated, not replaced, and the base rows start it at their own
                // specific weight times quantity. The specific-weight average below therefore
                // covers the base quantity as well as the shared surfaces added here.
                droit.WeightTons += sumShareTons;

                // Obtention du poids spécifique moyen
                if (sumShare > 0)
                    droit.SpecificWeight = droit.WeightTons / droit.Quantity;

                // The harvester and its sharing third are due the computed weight.
                droit.HarvesterSituation = new HarvestSituation(droit.WeightTons, 0);
                // Worked example: a base row of 10 at 0.8 (8 tons) plus shares of 5 at 1.2 (6
                // tons) gives Quantity 15, WeightTons 14 and SpecificWeight 14/15 ≈ 0.93. When the
                // shares sum to 0, SpecificWeight keeps the row's own value. Both situations carry
                // the accumulated WeightTons.
                droit.SharingThirdSituation = new HarvestSituation(droit.WeightTons, 0);
            }
            #endregion
            // Returns the same objects that GetBreakDutiesForShares created, now enriched; the
            // list is empty when no row matched.
            return result;
        }


        /// <summary>
        /// Appends one HarvestSurfaceDuties to result for each row of the year's pdrvdgs query
        /// unioned with the surface projection. For every row it issues its own product lookup and,
        /// for surface rows, its own surface lookup, so the number of queries grows with the number
        /// of rows.
        /// </summary>
        private async Task GetBreakDutiesForShares(ILanteNiaDal dal, HarvestSurfaceDutiesFilter filtre, IList<BreakCriterion> breaks, UserContext context, List<HarvestSurfaceDuties> result)
        {
            // The explicit cast requires an Entity Framework based DAL; any other ILanteNiaDal
            // throws InvalidCastException here.
            IEfDal efDal = (IEfDal)dal;

            #region Départ
            // The starting query keeps only the year filter, with ANNEEV_XX compared to
            // filter.Year; no other filter field is applied at this step.
            var query = GetQueryGlobalDuties(efDal, filtre);
            #endregion

            #region As
            // The break values are read below from their own columns: the "it.Key" add-on of
            // GetSelectBreaks is no SQL and would change the column count, so it stays out.

            query = query.Union(SurfacesAsDuties(efDal, filtre.Year, "NULL, NULL, NULL, NULL, NULL, NULL, surface.NUMENR_XX, surface.CODCOM_CO, surface.CODCEP_CE, CONVERT(NULL, CHAR(20)), surface.CODSYS_XX, surface.RECFPR_SU, surface.RECDEN_SU," +
                "surface.CNTPES_XX, surface.CODRGL_RL, surface.IDENTP_SU, surface.IDENTR_SU, surface.PSUR01_SU, surface.PSUR02_SU, surface.PSUR03_SU, surface.PSUR04_SU, surface.PSUR05_SU," +
                "surface.TIEEXB_SU, surface.PSUEXB_SU, surface.PSUEXD_SU, surface.QTEEXB_SU, surface.CODNOT_DG, UDFAvgWeight(surface.PSUEXB_SU, surface.QTEEXB_SU) as RH_MOY, surface.SRHQTS_XX"
                ));
            #endregion

            #region Libellés
            // The context filter is applied after the union, so it acts on the combined set of
            // base and surface rows.
            query = AddFilterByContext(query, context, filtre);


            // Rows come back as pdrvdgs objects: the union text fills their columns by position.
            var lstChq = await query.ToListAsync();
            // Transformation en droits de produits
            if (lstChq != null && lstChq.Count > 0)
            {
                // Each row becomes exactly one duty with no grouping, so two rows with equal keys
                // stay two duties. The product is looked up by matching CODSYS_XX to CODDEN_DM.
                // The fallback product does not set CODFAM_FD, and ushort.Parse throws when
                // filtre.Year is not a number in the 0–65535 range.
                foreach (var droit in lstChq)
                {

                    // The situation is the CODSYS_XX code; null when the row has none.
                    string situation = droit.CODSYS_XX;

                    // Recherche du produit producteur associé au droit produit
                    pprorec product = await efDal.Context.Set<pprorec>().FirstOrDefaultAsync(x => x.CODDEN_DM.Equals(droit.CODSYS_XX));

                    // Création d'un nouveau produit si aucun trouvé
                    product = product ?? new pprorec() { CODDEN_DM = "", RECFPR_PR = "", RECDEN_DM = "", CODPRO_SY = "", SKIPPED = false };

                    // Surface rows (the union gives them no year) bring the areas of their surface.
                    psurfac surface = droit.ANNEEV_XX == null ? await efDal.Context.Set<psurfac>().FirstOrDefaultAsync(x => x.NUMENR_XX == droit.NUMENR_XX) : null;

                    // SharingMode comes from PSUR01_SU only. Harvester and SharingThird both come
                    // from TIEEXB_SU. WeightTons starts at the row's specific weight times its
                    // quantity; the loop in GetDutiesWithBreaks adds the shared surfaces' weight.
                    var result_item = new HarvestSurfaceDuties()
                    {
                        Year = ushort.Parse(filtre.Year),
                        Harvester = droit.TIEEXB_SU,
                        Company = droit.CODCOM_CO,
                        CEP = droit.CODCEP_CE,
                        InternalNumber = droit.NUMENR_XX,
                        Product = product.CODDEN_DM,
                        ProductFamily = product.CODFAM_FD,
                        Ranking = droit.CODAPP_AP,
                        SharingMode = droit.PSUR01_SU,
                        SharingThird = droit.TIEEXB_SU,
                        SharingMile = droit.PSUEXD_SU,
                        Reason = droit.CODNOT_DG,
                        Situation = situation,
                        Quantity = (double)droit.QTEEXB_SU,
                        RH = droit.RECFPR_SU,
                        RQS = droit.SRHQTS_XX,
                        DRY_MATTER_AVG = (double)droit.RH_MOY,
                        SpecificWeight = (double)droit.PSUEXB_SU,
                        WeightTons = ((double)droit.PSUEXB_SU) * ((double)droit.QTEEXB_SU),
                        TotalArea = surface?.SURFTT_SU ?? 0,
                        WorkedArea = surface?.SURFEX_SU ?? 0,
                        PartialArea = surface?.SURFCO_SU ?? 0
                    };

                    // Remplissage des critères de rupture
                    if (breaks != null)
                    {
                        // Remplissage des critères de rupture
                        for (int i = 0; i < breaks.Count; i++)
                        {
                            // Values are added in the order of breaks: for example, [Town,
                            // CustomData2] calls AddBreak with CODCOM_CO and then with PSUR02_SU.
                            // A criterion that has no case in the switch adds no value.
                            switch (breaks[i])
                            {
                                case BreakCriterion.Town:
                                    result_item.AddBreak(droit.CODCOM_CO);
                                    break;
                                case BreakCriterion.GrapeVariety:
                                    result_item.AddBreak(droit.CODCEP_CE);
                                    break;
                                // The ProductFamily and Product breaks read the row's RECFPR_SU
                                // and RECDEN_SU columns, not the pprorec product looked up above.
                                case BreakCriterion.ProductFamily:
                                    result_item.AddBreak(droit.RECFPR_SU);
                                    break;
                                case BreakCriterion.Product:
                                    result_item.AddBreak(droit.RECDEN_SU);
                                    break;
                                case BreakCriterion.WeighingCenter:
                                    result_item.AddBreak(droit.CNTPES_XX);
                                    break;
                                case BreakCriterion.CommitmentRule:
                                    result_item.AddBreak(droit.CODRGL_RL);
                                    break;
                                case BreakCriterion.SurfaceIdentifier:
                                    result_item.AddBreak(droit.IDENTP_SU);
                                    break;
                                case BreakCriterion.ParcelNumber:
                                    result_item.AddBreak(droit.IDENTR_SU);
                                    break;
                                // CustomData1 to CustomData5 map in order to the five sharing
                                // columns, PSUR01_SU to PSUR05_SU.
                                case BreakCriterion.CustomData1:
                                    result_item.AddBreak(droit.PSUR01_SU);
                                    break;
                                case BreakCriterion.CustomData2:
                                    result_item.AddBreak(droit.PSUR02_SU);
                                    break;
                                case BreakCriterion.CustomData3:
                                    result_item.AddBreak(droit.PSUR03_SU);
                                    break;
                                case BreakCriterion.CustomData4:
                                    result_item.AddBreak(droit.PSUR04_SU);
                                    break;
                                case BreakCriterion.CustomData5:
                                    result_item.AddBreak(droit.PSUR05_SU);
                                    break;
                            }
                        }
                    }

                    // The duty is added even when breaks is null; in that case no break value is
                    // added to it.
                    result.Add(result_item);
                }
            }
            #endregion
        }

        /// <summary>
        /// Comparaison d'un droit avec une ligne de résultat
        /// </summary>
        /// <param name="x">Droit</param>
        /// <param name="obj">Ligne de résultat</param>
        /// <param name="level">Niveau de décompte</param>
        /// <returns>Vrai si la ligne correspond au droit</returns>
        private bool AreDutiesEqual(HarvestSurfaceDuties x, dynamic obj, DutyLevel level)
        {
            // Récoltant
            if (!x.Harvester.Equals(obj.DRTIER_SU))
                return false;

            // Appellation
            if (!x.Ranking.Equals(obj.CODAPP_AP))
                return false;

            // Produit selon le niveau
            if (!(level == DutyLevel.Product ? x.Product.Equals(obj.CODDEN_DM) : true))
                return false;

            // Famille produit
            if (!x.ProductFamily.Equals(obj.CODFAM_FD))
                return false;

            // Mode de répartition
            if (!x.SharingMode.Equals(obj.PTGMEX_MX))
                return false;

            // Tiers de répartition
            if (!x.SharingThird.Equals(obj.LIVREU_XX))
                return false;

            // Critères de rupture
            for (int i = 0; i < x.Breaks.Length; i++)
            {
                // Break i is compared with the entry named CritRupt0, CritRupt1 and so on, which
                // are the alias names GetSelectBreaks builds. The entry is read through the
                // dynamic indexer, so obj must expose one entry per break, resolved at run time.
                if (!x.Breaks[i].Equals(obj["CritRupt" + i.ToString()]))
                    return false;
            }

            // Reached only when every key field and every break match; with zero breaks, the key
            // fields alone decide. At any level other than Product, two duties that differ only in
            // product compare equal.
            return true;
        }

        /// <summary>
        /// Obtention de la clause de sélection de champs selon les ruptures
        /// </summary>
        /// <param name="ruptures">Ruptures demandées</param>
        /// <returns>Clause de sélection de champs</returns>
        private object GetSelectBreaks(IList<BreakCriterion> ruptures)
        {
            // Starts empty, so a null or empty breaks list gives an empty clause.
            var selectBreak = "";

            // Traitement des ruptures
            if (ruptures != null)
            {
                // Each break adds ", it.Key.COLUMN as CritRuptN", where N is its position.
                // Example: [Town, Product] gives ", it.Key.CODCOM_CO as CritRupt0,
                // it.Key.RECDEN_SU as CritRupt1".
                for (int i = 0; i < ruptures.Count; i++)
                {
                    // Selon le type de rupture
                    switch (ruptures[i])
                    {
                        case BreakCriterion.Town:
                            selectBreak += ", it.Key.CODCOM_CO";
                            break;
                        case BreakCriterion.GrapeVariety:
                            selectBreak += ", it.Key.CODCEP_CE";
                            break;
                        case BreakCriterion.ProductFamily:
                            selectBreak += ", it.Key.RECFPR_SU";
                            break;
                        case BreakCriterion.Product:
                            selectBreak += ", it.Key.RECDEN_SU";
                            break;
                        case BreakCriterion.WeighingCenter:
                            selectBreak += ", it.Key.CNTPES_XX";
                            break;
                        case BreakCriterion.CommitmentRule:
                            selectBreak += ", it.Key.CODRGL_RL";
                            break;
                        case BreakCriterion.SurfaceIdentifier:
                            selectBreak += ", it.Key.IDENTP_SU";
                            break;
                        case BreakCriterion.ParcelNumber:
                            selectBreak += ", it.Key.IDENTR_SU";
                            break;
                        case BreakCriterion.CustomData1:
                            selectBreak += ", it.Key.PSUR01_SU";
                            break;
                        case BreakCriterion.CustomData2:
                            selectBreak += ", it.Key.PSUR02_SU";
                            break;
                        case BreakCriterion.CustomData3:
                            selectBreak += ", it.Key.PSUR03_SU";
                            break;
                        case BreakCriterion.CustomData4:
                            selectBreak += ", it.Key.PSUR04_SU";
                            break;
                        case BreakCriterion.CustomData5:
                            selectBreak += ", it.Key.PSUR05_SU";
                            break;
                    }

                    // The alias index is the position in the breaks list, which is how
                    // AreDutiesEqual finds the value for break i.
                    selectBreak += " as CritRupt" + i.ToString();
                }
            }

            // The clause string is returned typed as object.
            return selectBreak;
        }

        /// <summary>
        /// Obtention de la clause 'group by' selon les ruptures
        /// </summary>
        /// <param name="ruptures">Ruptures demandées</param>
        /// <returns>Clause 'group by'</returns>
        private object GetGroupByBreaks(IList<BreakCriterion> ruptures)
        {
            //
            // Selon le type de rupture
            //
            StringBuilder groupBreak = new StringBuilder();

            // Ruptures set ?
            if (ruptures == null)
                return "";

            // Each handled break adds ", surface.COLUMN" in order. Example: [GrapeVariety,
            // ParcelNumber] gives ", surface.CODCEP_CE, surface.IDENTR_SU". The leading comma lets
            // the text follow other group-by columns directly.
            for (int i = 0; i < ruptures.Count; i++)
            {
                switch (ruptures[i])
                {
                    case BreakCriterion.Town:
                        groupBreak.Append(", surface.CODCOM_CO");
                        break;
                    case BreakCriterion.GrapeVariety:
                        groupBreak.Append(", surface.CODCEP_CE");
                        break;
                    case BreakCriterion.ProductFamily:
                        groupBreak.Append(", surface.RECFPR_SU");
                        break;
                    case BreakCriterion.Product:
                        groupBreak.Append(", surface.RECDEN_SU");
                        break;
                    case BreakCriterion.WeighingCenter:
                        groupBreak.Append(", surface.CNTPES_XX");
                        break;
                    case BreakCriterion.CommitmentRule:
                        groupBreak.Append(", surface.CODRGL_RL");
                        break;
                    case BreakCriterion.SurfaceIdentifier:
                        groupBreak.Append(", surface.IDENTP_SU");
                        break;
                    case BreakCriterion.ParcelNumber:
                        groupBreak.Append(", surface.IDENTR_SU");
                        break;
                    case BreakCriterion.CustomData1:
                        groupBreak.Append(", surface.PSUR01_SU");
                        break;
                    case BreakCriterion.CustomData2:
                        groupBreak.Append(", surface.PSUR02_SU");
                        break;
                    case BreakCriterion.CustomData3:
                        groupBreak.Append(", surface.PSUR03_SU");
                        break;
                    case BreakCriterion.CustomData4:
                        groupBreak.Append(", surface.PSUR04_SU");
                        break;
                    case BreakCriterion.CustomData5:
                        groupBreak.Append(", surface.PSUR05_SU");
                        break;
                }
            }


            // Returns an empty string both for a null list and for an empty one. Unhandled
            // criteria add nothing, so there can be fewer columns than breaks.Count.
            return groupBreak.ToString();
        }

        /// <summary>
        /// The key of a row is its NUMENR_XX. A null object yields 0, the same key as a row whose
        /// NUMENR_XX is 0.
        /// </summary>
        public override uint GetKey(pdrvdgs obj)
        
        {
            // Clé réservée
            if (obj != null)
                return obj.NUMENR_XX;

            return 0;
        }

        /// <summary>
        /// Only the year applies here; the other filter fields play no part in this base query.
        /// </summary>
        private IQueryable<pdrvdgs> GetQueryGlobalDuties(IEfDal efDal, HarvestSurfaceDutiesFilter filter)
        {
            return efDal.Context.Set<pdrvdgs>().
                                Where(x => x.ANNEEV_XX.Equals(filter.Year));
        }
        /// <summary>
        /// Returns the whole pappell set; the filter argument is not read.
        /// </summary>
        private IQueryable<pappell> GetQueryRanking(IEfDal efDal, HarvestSurfaceDutiesFilter filter)
        {
            return efDal.Context.Set<pappell>();
        }
        /// <summary>
        /// Narrows the families only when ProductFamily is set; otherwise every family is returned.
        /// </summary>
        private IQueryable<pfampro> GetQueryProductFamilies(IEfDal efDal, HarvestSurfaceDutiesFilter filter)
        {
            // Familles produit
            IQueryable<pfampro> productFamilies = efDal.Context.Set<pfampro>();

            if (!string.IsNullOrEmpty(filter.ProductFamily))
                productFamilies = productFamilies.Where(x => x.CODFAM_FD.Equals(filter.ProductFamily));
            return productFamilies;
        }
        /// <summary>
        /// When both Product and ProductFamily are set, the two filters combine with AND.
        /// </summary>
        private IQueryable<pprorec> GetQueryProducts(IEfDal efDal, HarvestSurfaceDutiesFilter filter)
        {
            // Produits
            IQueryable<pprorec> products = efDal.Context.Set<pprorec>();
            if (!string.IsNullOrEmpty(filter.Product))
            {
                products = products.Where(x => x.CODDEN_DM.Equals(filter.Product));
            }

            if (!string.IsNullOrEmpty(filter.ProductFamily))
            {
                products = products.Where(x => x.CODFAM_FD.Equals(filter.ProductFamily));
            }
            return products;
        }
        /// <summary>
        /// Builds the surfaces of the year, filtered by company and by CODTIE_TI against
        /// Harvesters, then limited to the authorized companies unless the user has all of them. It
        /// differs from GetQuerySharedSurfaces only in the harvester column it tests.
        /// </summary>
        private async Task<IQueryable<psurfac>> GetQuerySurfaces(IEfDal efDal, HarvestSurfaceDutiesFilter filter, UserContext context)
        {
            IQueryable<psurfac> query = efDal.Context.Set<psurfac>();

            // Année
            query = query.Where(x => x.ANNEEV_XX.Equals(filter.Year));
            // Société
            if (!string.IsNullOrEmpty(filter.Company))
            {
                query = query.Where(x => x.CODSOC_SO.Equals(filter.Company));
            }
            // Filtre sur les récoltants ?
            if (filter.Harvesters != null && filter.Harvesters.Count > 0)
            {
                // Contains on the list is translated to an IN test on CODTIE_TI. A null or empty
                // Harvesters leaves the query unfiltered on harvester.
                query = query.Where(x => filter.Harvesters.Contains(x.CODTIE_TI));
            }


            // Restriction sur profil utilisateur            
            EntityRights rights = new EntityRights(efDal, context);
            // For a user without all companies this makes two awaited rights calls: one for the
            // check and one for the list.
            if (!await rights.HasAllCompanies())
            {
                IList<string> societes = (await rights.GetAuthorizedCompanies());

                // The authorized company codes filter CODSOC_SO and combine with the Company
                // filter by AND, so a Company outside the authorized list yields no rows.
                query = query.Where(x => societes.Contains(x.CODSOC_SO));
            }

            return query;
        }


        /// <summary>
        /// Same filters as GetQuerySurfaces, except that the harvester list is matched against
        /// TIEEXB_SU.
        /// </summary>
        private async Task<IQueryable<psurfac>> GetQuerySharedSurfaces(IEfDal efDal, HarvestSurfaceDutiesFilter filter, UserContext context)
        {
            IQueryable<psurfac> query = efDal.Context.Set<psurfac>();

            // Année
            query = query.Where(x => x.ANNEEV_XX.Equals(filter.Year));
            // Filtre sur les récoltants ?
            if (filter.Harvesters != null && filter.Harvesters.Count > 0)
            {
                // TIEEXB_SU is the column this class copies into both Harvester and SharingThird.
                query = query.Where(x => filter.Harvesters.Contains(x.TIEEXB_SU));
            }
            // Société
            if (!string.IsNullOrEmpty(filter.Company))
            {
                query = query.Where(x => x.CODSOC_SO.Equals(filter.Company));
            }

            // Restriction sur profil utilisateur            
            EntityRights rights = new EntityRights(efDal, context);
            if (!await rights.HasAllCompanies())
            {
                IList<string> societes = (await rights.GetAuthorizedCompanies());

                // Same authorized-company restriction as in GetQuerySurfaces, combined by AND with
                // the Company filter above.
                query = query.Where(x => societes.Contains(x.CODSOC_SO));
            }

            return query;
        }




        /// <summary>
        /// Obtention des décomptes produit
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<IList<HarvestSurfaceDuties>> GetDuties(ILanteNiaDal dal, HarvestSurfaceDutiesFilter filter, bool breakOnHarvester, UserContext context)
        {
            // Obtention du dal
            IEfDal efDal = (IEfDal)dal;

            //
            // Critères de rupture spécifique au récoltant comme total en tête pour double consultation récoltant
            //
            List<BreakCriterion> breaks = new List<BreakCriterion>();

            // When breakOnHarvester is false the list stays empty, so GetDutiesWithBreaks adds no
            // break values.
            if (breakOnHarvester)
                breaks = GetBreakCriteria(efDal, filter, context);


            // Obtention des droits produits selon les critères de la récolte
            var result = await GetDutiesWithBreaks(dal, breaks, filter, context);

            // Le récoltant est prioritaire sur toutes les ruptures
            if (breakOnHarvester)
            {
                // Groups the first pass by harvester into totals. Quantity and WeightTons are
                // summed, Company comes from the group's first line, and Breaks holds only the
                // harvester code. Example: lines of 10 and 5 for harvester H give one total with
                // Quantity 15.
                var duties = result.GroupBy(x => x.Harvester).
                    Select(x => new HarvestSurfaceDuties()
                    {
                        Harvester = x.Key,
                        Breaks = new string[1] { x.Key },
                        InternalNumber = 0,
                        Year = ushort.Parse(filter.Year),
                        Company = x.FirstOrDefault().Company,
                        Quantity = x.Sum(x => x.Quantity),
                        WeightTons = x.Sum(x => x.WeightTons)
                    });

                // Récupérer pour chaque récoltant ses droits produit
                IList<HarvestSurfaceDuties> dutiesbreaks = null;

                // The totals come from a deferred Select, so this loop creates its own total
                // objects as it enumerates them. Each harvester runs another full
                // GetDutiesWithBreaks pass with no breaks and Level set to Company. Only Year,
                // Harvesters, ProductFamily and Product are set on that filter.
                foreach (HarvestSurfaceDuties duty in duties)
                {
                    // SImiliare au précédent mais avec rupture société
                    dutiesbreaks = await GetDutiesWithBreaks(dal, null, new HarvestSurfaceDutiesFilter(filter.Year)
                    {
                        Level = DutyLevel.Company,
                        Harvesters = new string[1] { duty.Harvester },
                        Year = filter.Year,
                        ProductFamily = filter.ProductFamily,
                        Product = filter.Product
                    }, context);

                    // The sub-duties are stored on the total and are also spread onto the
                    // first-pass lines below.
                    duty.Duties = dutiesbreaks;

                    // Parcours des droits demandés
                    for (int j = 0; j < result.Count; j++)
                    {
                        //
                        // Uniquement les droits du récoltant
                        //
                        if (!result[j].Harvester.Equals(duty.Harvester))
                            continue;

                        // Parcours des sous-droits
                        for (int i = 0; i < dutiesbreaks.Count; i++)
                        {
                            // Each sub-duty goes to every first-pass line with the same harvester
                            // and Company, the CODCOM_CO value. With two such lines, each one
                            // receives the same sub-duty.
                            HarvestSurfaceDuties d = dutiesbreaks[i];

                            // Uniquement les droits d'une même société
                            if (!result[j].Company.Equals(d.Company))
                                continue;

                            // Ajout du droit dans les droits de rupture
                            result[j].AddDuty(d);

                        }
                    }

                } // Fin de parcours des ruptures de total récoltant

            }


            // Résultat
            return result;
        }



        /// <summary>
        /// Reads the same union as GetBreakDutiesForShares and appends duties to result. Each
        /// produced duty has SharingMode and SharingMile set to null and carries at most one break,
        /// PSUR01_SU. Unlike GetDutiesWithBreaks, no shared surface weight is added afterwards.
        /// </summary>
        private async Task GetSharedDuties(ILanteNiaDal dal, HarvestSurfaceDutiesFilter filtre, bool ruptureLivreur, UserContext context, List<HarvestSurfaceDuties> result)
        {
            #region DEPART
            // Partie départ
            var efDal = (IEfDal)dal;

            // Départ en fonction année de récolte
            var query = efDal.Context.Set<pdrvdgs>().
                Where(x => x.ANNEEV_XX.Equals(filtre.Year));

            #endregion

            #region SELECT
            // Select
            query = query.Union(SurfacesAsDuties(efDal, filtre.Year, @"NULL, NULL, NULL, NULL, NULL, surface.TIEEXB_SU, surface.NUMENR_XX, surface.CODCOM_CO, surface.CODCEP_CE, CONVERT(NULL, CHAR(20)) as CODSYS_XX, 
                    surface.CODSYS_XX, surface.RECFPR_SU, surface.RECDEN_SU, surface.CNTPES_XX, surface.CODRGL_RL, surface.IDENTP_SU, surface.IDENTR_SU, surface.PSUR01_SU, surface.PSUR02_SU, surface.PSUR03_SU,
                    surface.PSUR04_SU, surface.PSUR05_SU, surface.TIEEXB_SU , surface.PSUEXB_SU AS PSUEXB_SU, surface.PSUEXD_SU as PSUEXD_SU, surface.QTEEXB_SU, surface.CODNOT_DG, UDFAvgWeight(surface.PSUEXB_SU,
                    surface.QTEEXB_SU) as RH_MOY, 
                    surface.SRHQTS_XX"));
            #endregion

            #region LIBELLES
            // The context filter acts on the whole union, so surface rows are narrowed the same
            // way as base rows.
            query = AddFilterByContext(query, context, filtre);

            // Récupération liste des droits
            var lstChq = await query.ToListAsync();

            if (lstChq != null && lstChq.Count > 0)
            {
                // Transformation en droits de produits
                var breaks = new string[10];
                // breaks is one ten-slot buffer reused across rows, and len counts the slots used
                // by the current row. Take(len).ToArray() copies those slots, so each duty gets
                // its own array.
                int len = 0;
                string situation = null;

                // With ruptureLivreur false, only rows whose PSUR01_SU is null pass, and they get
                // no break. A row with PSUR01_SU "M1" passes only when ruptureLivreur is true and
                // then gets Breaks ["M1"]. An empty PSUR01_SU also passes only when the flag is
                // true, and gets no break.
                foreach (var droit in lstChq)
                {
                    // Récupération nécessaire en cas de requête sur enregistrement vierge

                    //
                    // Uniquement si case livreur cochée pour le mode de répartition
                    //
                    if (ruptureLivreur || (droit.PSUR01_SU) == null)
                    {
                        // The situation is the CODSYS_XX code; null when the row has none.
                        situation = droit.CODSYS_XX;

                        // Recherche du produit producteur associé au droit produit
                        pprorec product = await efDal.Context.Set<pprorec>().FirstOrDefaultAsync(x => x.CODDEN_DM.Equals(droit.CODSYS_XX));

                        // Création d'un nouveau produit si aucun trouvé
                        if (product == null)
                            product = new pprorec() { CODDEN_DM = "", RECFPR_PR = "", RECDEN_DM = "", CODPRO_SY = "", SKIPPED = false };

                        // Préparation ruptures
                        len = 0;

                        // Uniquement les ruptures marchés
                        if (!string.IsNullOrEmpty(droit.PSUR01_SU))
                            breaks[len++] = droit.PSUR01_SU;

                        // WeightTons is just the row's specific weight times its quantity, for
                        // example 0.8 × 10 = 8; ushort.Parse throws for a Year that is not a
                        // number in the 0–65535 range.
                        var resu = new HarvestSurfaceDuties()
                        {
                            Year = ushort.Parse(filtre.Year),
                            Harvester = droit.TIEEXB_SU,
                            Company = droit.CODCOM_CO,
                            CEP = droit.CODCEP_CE,
                            InternalNumber = droit.NUMENR_XX,
                            Quantity = (double)droit.QTEEXB_SU,
                            Product = product.CODDEN_DM,
                            ProductFamily = product.CODFAM_FD,
                            Ranking = droit.CODAPP_AP,
                            SharingMode = null,
                            SharingMile = null,
                            SharingThird = droit.TIEEXB_SU,
                            Reason = droit.CODNOT_DG,
                            Situation = situation,
                            RH = droit.RECFPR_SU,
                            RQS = droit.SRHQTS_XX,
                            DRY_MATTER_AVG = (double)droit.RH_MOY,
                            SpecificWeight = (double)droit.PSUEXB_SU,
                            WeightTons = ((double)droit.PSUEXB_SU) * ((double)droit.QTEEXB_SU),
                            Breaks = breaks.Take(len).ToArray()
                        };

                        // Rows that fail the test above add nothing, and result keeps whatever it
                        // already held.
                        result.Add(resu);

                    } // Fin de traitement de la rupture livreur
                }
            }

            #endregion
        }


        /// <summary>
        /// Returns one total per distinct key of harvester, sharing mode, sharing third, ranking,
        /// product and family, with Quantity and WeightTons summed over the lines of that key.
        /// </summary>
        public async Task<IList<HarvestSurfaceDuties>> GetDutiesBySharingMode(
            ILanteNiaDal dal,
            HarvestSurfaceDutiesFilter filter,
            UserContext context)
        {
            // Obtention du dal
            IEfDal efDal = (IEfDal)dal;

            // Initialisation du résultat
            List<HarvestSurfaceDuties> result = new List<HarvestSurfaceDuties>();

            #region SHARED
            // This fills result with SharingMode always null (and Ranking null on surface rows),
            // so the sums below compare the keys with ==, which accepts nulls.
            await GetSharedDutiesForSharingMode(dal, filter, context, result);
            #endregion
            // For every line, both sums scan the whole list, so the work grows with the square of
            // the line count and each line of a key yields the same totals. Example: lines of 10
            // and 5 give two totals of 15. Distinct then compares these new objects using
            // HarvestSurfaceDuties' own equality. Company is copied from each line and is not part
            // of the key.
            return result
                .Select(x => new HarvestSurfaceDuties()
                {
                    Harvester = x.Harvester,
                    Ranking = x.Ranking,
                    SharingMode = x.SharingMode,
                    SharingThird = x.SharingThird,
                    Company = x.Company,
                    Product = x.Product,
                    ProductFamily = x.ProductFamily,
                    Quantity = result.Where(y =>
                        y.Harvester == x.Harvester &&
                        y.SharingMode == x.SharingMode &&
                        y.SharingThird == x.SharingThird &&
                        y.Ranking == x.Ranking &&
                        y.Product == x.Product &&
                        y.ProductFamily == x.ProductFamily).Sum(y => y.Quantity),
                    WeightTons = result.Where(y =>
                        y.Harvester == x.Harvester &&
                        y.SharingMode == x.SharingMode &&
                        y.SharingThird == x.SharingThird &&
                        y.Ranking == x.Ranking &&
                        y.Product == x.Product &&
                        y.ProductFamily == x.ProductFamily).Sum(y => y.WeightTons),
                }).Distinct().ToList();
        }



        /// <summary>
        /// Shapes rows the same way as GetSharedDuties, but with no row test, so every row becomes
        /// a duty. Its single break is PSUR02_SU when that value is not empty.
        /// </summary>
        private async Task GetSharedDutiesForSharingMode(ILanteNiaDal dal, HarvestSurfaceDutiesFilter filtre, UserContext context, List<HarvestSurfaceDuties> result)
        {
            // SOUS-PARTIE DEPART
            var efDal = (IEfDal)dal;

            // Départ en fonction de l'année de récolte
            var query = efDal.Context.Set<pdrvdgs>().
                Where(x => x.ANNEEV_XX.Equals(filtre.Year));

            #region SELECT
            // Select

            query = query.Union(SurfacesAsDuties(efDal, filtre.Year, "NULL, NULL, NULL, NULL, NULL, surface.TIEEXB_SU, surface.NUMENR_XX, surface.CODCOM_CO, surface.CODCEP_CE, CONVERT(NULL, CHAR(20)) as CODSYS_XX, " +
                    "surface.CODSYS_XX, surface.RECFPR_SU, surface.RECDEN_SU, surface.CNTPES_XX, surface.CODRGL_RL, surface.IDENTP_SU, surface.IDENTR_SU, surface.PSUR01_SU, surface.PSUR02_SU, surface.PSUR03_SU," +
                    "surface.PSUR04_SU, surface.PSUR05_SU, surface.TIEEXB_SU , surface.PSUEXB_SU, surface.PSUEXD_SU, surface.QTEEXB_SU, surface.CODNOT_DG, UDFAvgWeight(surface.PSUEXB_SU,surface.QTEEXB_SU) as RH_MOY, " +
                    "surface.SRHQTS_XX"
                    ));
            #endregion

            #region CONDITION
            query = AddFilterByContext(query, context, filtre);

            // Materializing the list first means the product lookups in the loop run after this
            // reader is done, not while it is still open.
            var lstChq = await query.ToListAsync();

            if (lstChq != null && lstChq.Count > 0)
            {
                // Transformation en droits de produits
                string[] breaks = new string[10];
                // Same reuse as in GetSharedDuties: one buffer for all rows, with len reset to 0
                // for each row and only the used slots copied out.
                int len = 0;
                string situation = null;

                foreach (var droit in lstChq)
                {
                    // Récupération nécessaire en cas de requête sur enregistrement vierge
                    situation = droit.CODSYS_XX;

                    // Recherche du produit producteur associé au droit produit
                    pprorec product = await efDal.Context.Set<pprorec>().FirstOrDefaultAsync(x => x.CODDEN_DM.Equals(droit.CODSYS_XX));

                    // Création d'un nouveau produit si aucun trouvé
                    if (product == null)
                        product = new pprorec() { CODDEN_DM = "", RECFPR_PR = "", RECDEN_DM = "", CODPRO_SY = "", SKIPPED = false };

                    // Préparation ruptures
                    len = 0;

                    // Uniquement les ruptures marchés
                    if (!string.IsNullOrEmpty(droit.PSUR02_SU))
                        breaks[len++] = droit.PSUR02_SU;

                    // SharingMode is null here, and that null is part of the key
                    // GetDutiesBySharingMode compares with ==.
                    var resu = new HarvestSurfaceDuties()
                    {
                        Year = ushort.Parse(filtre.Year),
                        Harvester = droit.TIEEXB_SU,
                        Company = droit.CODCOM_CO,
                        CEP = droit.CODCEP_CE,
                        InternalNumber = droit.NUMENR_XX,
                        Quantity = (double)droit.QTEEXB_SU,
                        Product = product.CODDEN_DM,
                        ProductFamily = product.CODFAM_FD,
                        Ranking = droit.CODAPP_AP,
                        SharingMode = null,
                        SharingMile = null,
                        SharingThird = droit.TIEEXB_SU,
                        Reason = droit.CODNOT_DG,
                        Situation = situation,
                        RH = droit.RECFPR_SU,
                        RQS = droit.SRHQTS_XX,
                        DRY_MATTER_AVG = (double)droit.RH_MOY,
                        SpecificWeight = (double)droit.PSUEXB_SU,
                        WeightTons = ((double)droit.PSUEXB_SU) * ((double)droit.QTEEXB_SU),
                        Breaks = breaks.Take(len).ToArray()
                    };

                    // Debug.WriteLine is marked Conditional on DEBUG, so in builds without that
                    // symbol neither the JSON serialization nor the write runs.
                    System.Diagnostics.Debug.WriteLine(System.Text.Json.JsonSerializer.Serialize(resu));
                    result.Add(resu);
                }

                #endregion
            }
        }        
        
 

    }


}
