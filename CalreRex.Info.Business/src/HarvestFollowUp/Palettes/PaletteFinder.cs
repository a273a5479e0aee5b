/*
 * Finds palettes for a year and a set of optional conditions, then maps them to info objects. Find
 * picks one of two queries: a direct palette query built by CreateOptionsFromFilter, or, when
 * history is asked for, a query through palette actions whose criteria AddBasicActionOptions
 * splits between palette and action options. Both paths share CreateAdditionalFilter for the
 * creation user and date. Both results then pass through PostFilterPalettes, which narrows
 * external-code matches in memory. Find can then fill actions, weighings and criteria on the
 * mapped results, while FindSimple runs only the direct query and maps to the lighter PaletteInfo.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Base.Info.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public class PaletteFinder
    {
        private IDalApports dal;

        public PaletteFinder(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Returns the palettes matching filter, enriched as options asks. A null options behaves
        /// like every flag false: direct query and no enrichment. The filter itself must be
        /// non-null, since both paths read its fields and filter.Year goes to the weighing and
        /// criteria workers.
        /// </summary>
        public async Task<IList<FullPaletteInfo>> Find(PaletteFilter filter, PaletteFindOptions options)
        {
            IList<pmcupal> lEntities = null;

            // Only an explicit UseHistory of true selects the action-based query; false or a null
            // options takes this branch.
            if (options?.UseHistory != true)
            {
                var lOptions = CreateOptionsFromFilter(filter);
                var lAdditionnalFilter = CreateAdditionalFilter(filter);
                lEntities = await ManagerFactory.GetManager<IPaletteManager>().FindPalettes(
                    dal.Dal, lOptions, lAdditionnalFilter)
                    .ReadOnly().ToListAsync();

            }
            else
            {
                // Two separate option sets: the palette set constrains palette columns, while the
                // action set holds the departure and arrival center criteria, matched on the
                // action columns CENDEP_MA and CENARR_MA.
                FindOptions paletteFindOptions = new FindOptions();
                FindOptions actionFindOptions = new FindOptions();

                this.AddBasicActionOptions(actionFindOptions, paletteFindOptions, filter);
                var lAdditionnalFilter = CreateAdditionalFilter(filter);
                lEntities = await ManagerFactory.GetManager<IPaletteManager>().FindPalettesThroughActions(
                    dal.Dal, paletteFindOptions, actionFindOptions, lAdditionnalFilter)
                    .ReadOnly().ToListAsync();
            }

            // A null result becomes an empty list, so post-filtering and mapping always receive a
            // list.
            if (lEntities == null)
            {
                lEntities = new List<pmcupal>();
            }

            // Post-filtering runs before mapping, so the enrichment steps below only load data for
            // the palettes that are kept.
            lEntities = await PostFilterPalettes(lEntities, filter);

            IList<FullPaletteInfo> lResult = MapperFacade.MapList<pmcupal, FullPaletteInfo>(lEntities);
            // Each enrichment step fills the mapped list in place. They run one after another, and
            // only when their flag is exactly true.
            if (options?.WithActions == true)
            {
                PaletteReader lReader = new PaletteReader(dal);
                await lReader.PopulateActions(lResult);
            }
            if (options?.WithWeighings == true)
            {
                PaletteWeighingWorker lWorker = new PaletteWeighingWorker(dal);
                await lWorker.PopulateWithWeighings(filter.Year, lResult);
            }
            if (options?.WithCriteria == true)
            {
                PaletteCriteriaWorker lCriteriaWorker = new PaletteCriteriaWorker(dal);
                await lCriteriaWorker.PopulateWithCriteria(filter.Year, lResult);
            }
            return lResult;
        }


        /// <summary>
        /// Builds the direct-query options from the criteria of AddBasicOptions plus one status
        /// criterion chosen by Preparation and Position. For example, Preparation false with
        /// Position "INP" limits ETACRT_MP to "RED" or "REC", while Preparation true with "OUT"
        /// limits it to "PRE". A Position other than "INC", "OUT" or "INP", null included, adds no
        /// status criterion.
        /// </summary>
        private FindOptions CreateOptionsFromFilter(PaletteFilter filter)
        {
            FindOptions lOptions = new FindOptions();

            AddBasicOptions(lOptions, filter);

            if (filter.Preparation)
            {
                switch (filter.Position)
                {
                    case "INC":
                        lOptions.AddCriterion(Criteria.In("ETACRT_MP", [""]));
                        break;
                    case "OUT":
                        lOptions.AddCriterion(Criteria.In("ETACRT_MP", ["PRE"]));
                        break;
                    case "INP":
                        lOptions.AddCriterion(Criteria.In("ETACRT_MP", [""]));
                        break;
                }
            }
            else
            {
                switch (filter.Position)
                {
                    case "INC":
                        lOptions.AddCriterion(Criteria.In("ETACRT_MP", ["END", "ENC"]));
                        break;
                    case "OUT":
                        lOptions.AddCriterion(Criteria.In("ETACRT_MP", ["END", "ENC"]));
                        break;
                    case "INP":
                        lOptions.AddCriterion(Criteria.In("ETACRT_MP", ["RED", "REC"]));
                        break;
                }
            }

            return lOptions;
        }


        /// <summary>
        /// The year criterion is always added; every other filter field adds its criterion only
        /// when it is filled.
        /// </summary>
        private void AddBasicOptions(FindOptions options, PaletteFilter filter)
        {
            options.AddCriterion(Criteria.Equals("ANNEEV_XX", filter.Year));

            if (!string.IsNullOrEmpty(filter.VinitecaSurfaceIdentifier))
            {
                options.AddCriterion(Criteria.Equals("IDTVTK_MP", filter.VinitecaSurfaceIdentifier));
            }
            // The surface identifier and its harvester are added as one And criterion, so both
            // must match.
            if (filter.ApportsSurfaceIdentifier != null)
            {
                options.AddCriterion(Criteria.And(
                   Criteria.Equals("CODTIE_TI", filter.ApportsSurfaceIdentifier.Harvester),
                   Criteria.Equals("IDENTP_SU", filter.ApportsSurfaceIdentifier)));
            }

            if (filter.DepartureCenter != null)
            {
                options.AddCriterion(Criteria.Equals("CENDEP_MP", filter.DepartureCenter));
            }

            if (filter.ArrivalCenter != null)
            {
                options.AddCriterion(Criteria.Equals("CENARR_MP", filter.ArrivalCenter));
            }

            // A single external code, like the code list below, also adds a criterion excluding
            // the statuses "FIN" and "PRD".
            if (!string.IsNullOrEmpty(filter.ExternalCode))
            {
                options.AddCriterion(Criteria.Equals("CODEXT_MP", filter.ExternalCode));
                options.AddCriterion(Criteria.Not(Criteria.In("ETACRT_MP", ["FIN", "PRD"])));
            }

            if (filter.ExternalCodesList != null && filter.ExternalCodesList.Count > 0)
            {
                options.AddCriterion(Criteria.In("CODEXT_MP", filter.ExternalCodesList));
                options.AddCriterion(Criteria.Not(Criteria.In("ETACRT_MP", ["FIN", "PRD"])));
            }

            if (filter.Identifiers != null && filter.Identifiers.Count > 0)
            {
                options.AddCriterion(Criteria.In(PmcupalFields.IDTPAL_MP, filter.Identifiers));
            }

            // Unless WithInactive is set, palettes with status "SUP" are left out.
            if (!filter.WithInactive)
            {
                options.AddCriterion(Criteria.Not(Criteria.In("ETACRT_MP", ["SUP"])));
            }
        }

        /// <summary>
        /// Follows AddBasicOptions for the action-based query, but sends the center criteria to the
        /// action options and everything else to the palette options. ExternalCodesList becomes no
        /// criterion here, so on this path only PostFilterPalettes applies it.
        /// </summary>
        private void AddBasicActionOptions(FindOptions actionOptions, FindOptions paletteOptions, PaletteFilter filter)
        {
            paletteOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", filter.Year));

            if (!string.IsNullOrEmpty(filter.VinitecaSurfaceIdentifier))
            {
                paletteOptions.AddCriterion(Criteria.Equals("IDTVTK_MP", filter.VinitecaSurfaceIdentifier));
            }
            if (filter.ApportsSurfaceIdentifier != null)
            {
                paletteOptions.AddCriterion(Criteria.And(
                   Criteria.Equals("CODTIE_TI", filter.ApportsSurfaceIdentifier.Harvester),
                   Criteria.Equals("IDENTP_SU", filter.ApportsSurfaceIdentifier)));
            }

            if (filter.DepartureCenter != null)
            {
                actionOptions.AddCriterion(Criteria.Equals("CENDEP_MA", filter.DepartureCenter));
            }

            if (filter.ArrivalCenter != null)
            {
                actionOptions.AddCriterion(Criteria.Equals("CENARR_MA", filter.ArrivalCenter));
            }

            if (!string.IsNullOrEmpty(filter.ExternalCode))
            {
                paletteOptions.AddCriterion(Criteria.Equals("CODEXT_MP", filter.ExternalCode));
                paletteOptions.AddCriterion(Criteria.Not(Criteria.In("ETACRT_MP", ["FIN", "PRD"])));
            }

            if (!filter.WithInactive)
            {
                paletteOptions.AddCriterion(Criteria.Not(Criteria.In("ETACRT_MP", ["SUP"])));
            }
        }

        /// <summary>
        /// Never returns null. Creation is set only when a creator user or a creation date is
        /// given, and it then carries both values, either of which may be empty.
        /// </summary>
        private PalettesAdditionalFilter CreateAdditionalFilter(PaletteFilter filter)
        {
            PalettesAdditionalFilter lFilter = new PalettesAdditionalFilter();

            if (!string.IsNullOrEmpty(filter.CreatorUser) || filter.CreationDate != null)
            {
                lFilter.Creation = new CreationFilter()
                {
                    User = filter.CreatorUser,
                    CreationDate = filter.CreationDate
                };
            }
            return lFilter;
        }


        /// <summary>
        /// Narrows the queried palettes in memory, but only when an external code or a non-empty
        /// code list is set. In every other case, and for an empty input, the list comes back
        /// unchanged. The result is a new list; the input list is not modified.
        /// </summary>
        private async Task<IList<pmcupal>> PostFilterPalettes(IList<pmcupal> palettes, PaletteFilter filter)
        {
            IList<pmcupal> lPalettes = palettes;
            if (!string.IsNullOrEmpty(filter.ExternalCode) || filter.ExternalCodesList?.Count > 0)
            {
                if (lPalettes.Count > 0)
                {
                    // AsQueryable wraps the in-memory list, so the Where clauses below run as LINQ
                    // to Objects, not as a database query.
                    var lQuery = lPalettes.AsQueryable();
                    if (!string.IsNullOrEmpty(filter.ExternalCode))
                    {
                        lQuery = lQuery.Where(pal => pal.CODEXT_MP.Equals(filter.ExternalCode));
                    }
                    if (filter.ExternalCodesList?.Count > 0)
                    {
                        lQuery = lQuery.Where(pal => filter.ExternalCodesList.Contains(pal.CODEXT_MP));
                    }

                    // If any match has a status other than "PES", every "PES" palette is dropped.
                    // If all matches are "PES", only the one whose identifier
                    // GetLatestWithActionType returns is kept. For example, A ("PES") and B
                    // ("END") keep only B. A and C, both "PES", send [A, C] with "PES" to the
                    // action manager and keep the identifier it returns, or none if it matches
                    // neither.
                    if (lQuery.Any(x => !x.ETACRT_MP.Equals("PES")))
                    {
                        lQuery = lQuery.Where(pal => !pal.ETACRT_MP.Equals("PES"));
                    }
                    else
                    {
                        var lActionManager = ManagerFactory.GetManager<IPaletteActionManager>();
                        var lIdentifiers = lQuery.Select(pal => pal.IDTPAL_MP).ToList();
                        var lIdent = await lActionManager.GetLatestWithActionType(dal.Dal, lIdentifiers, "PES");
                        lQuery = lQuery.Where(pal => pal.IDTPAL_MP.Equals(lIdent));
                    }

                    lPalettes = lQuery.ToList();
                }
            }

            return lPalettes;
        }


        /// <summary>
        /// Recherche les palettes avec simplement le statut de chacune
        /// </summary>
        public async Task<IList<PaletteInfo>> FindSimple(PaletteFilter filter)
        {
            // Unlike Find, always uses the direct palette query, never the action-history path,
            // and adds no actions, weighings or criteria.
            var lOptions = this.CreateOptionsFromFilter(filter);
            var lAdditionnalFilter = CreateAdditionalFilter(filter);
            IList<pmcupal> lEntities = await ManagerFactory.GetManager<IPaletteManager>().FindPalettes(
                dal.Dal, lOptions, lAdditionnalFilter)
                .ReadOnly().ToListAsync();

            if (lEntities == null)
            {
                lEntities = new List<pmcupal>();
            }

            lEntities = await PostFilterPalettes(lEntities, filter);

            return MapperFacade.MapList<pmcupal, PaletteInfo>(lEntities);
        }
    }
}
