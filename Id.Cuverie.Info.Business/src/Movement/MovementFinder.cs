/*
 * Searches movement records and maps them to MovementInfo, either one by its number or many
 * through a MovementFilter. FindMovements passes the filter to CreateCriteria, which adds header
 * criteria and may first query movement lines (by tank) and preaffectations to collect movement
 * numbers that are then required through In criteria. After that, a site-rights filter, the sort
 * order and HTTP-driven paging are added, and the movement manager's loader runs the query. The
 * injected IDalCuverie is shared by the rights evaluator, the sub-queries and the loader.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement
{
    /// <summary>
    /// Keeps no state besides the data access object, so each search builds its own FindOptions and
    /// a new SiteRightsEvaluator.
    /// </summary>
    public class MovementFinder(IDalCuverie dal)
    {
        private readonly IDalCuverie dal = dal;

        /// <summary>
        /// Matches the exact movement number and then limits it to the sites the rights evaluator
        /// allows. When nothing is loaded, the mapper receives the null from FirstOrDefault. The
        /// details flag is passed unchanged to the loader.
        /// </summary>
        public async Task<MovementInfo> GetMovement(string id, bool details = false)
        {
            FindOptions options = new();
            options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, id));

            SiteRightsEvaluator rights = new(dal);
            await rights.AddSitesFilter(options, MvtentFields.CODSIT_SE);

            IList<MovementData> movements = await ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal).LoadMovements(options, details);
            return MapperFacade.Map<MovementData, MovementInfo>(movements.FirstOrDefault());
        }

        public async Task<IList<MovementInfo>> FindMovements(MovementFilter filter, MovementOptions options, HttpContext context)
        {
            FindOptions findOptions = new();
            // A null filter counts as "search everything", but a non-null filter with no field set
            // adds no criterion and makes this false. In that case the method returns null instead
            // of loading every movement.
            bool existCriteria = await CreateCriteria(findOptions, filter);

            if (!existCriteria)
            {
                return null;
            }

            SiteRightsEvaluator rights = new(dal);
            await rights.AddSitesFilter(findOptions, MvtentFields.CODSIT_SE);

            // Sort instructions are added after all criteria and before paging; a null options
            // object means no ordering.
            AddOrder(findOptions, options?.Tris);

            // The helper reads paging from the HTTP context under the MovementInfo type name, and
            // its options must be set on the query before loading. The response paging headers are
            // written only after the load.
            PaginationHelper pHelper = new(typeof(MovementInfo).Name, context);
            findOptions.Paging = pHelper.Options;

            IList<MovementData> movements = await ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal).LoadMovements(findOptions, options?.Details ?? false);
            IList<MovementInfo> finalResult = MapperFacade.MapList<MovementData, MovementInfo>(movements);
            pHelper.SetPagingHeaders();
            return finalResult;
        }

        /// <summary>
        /// Returns false when the search must not run: either no criterion was produced or a
        /// sub-query found no movement. Header criteria are added first, then the line and
        /// preaffectation restrictions.
        /// </summary>
        private async Task<bool> CreateCriteria(FindOptions findOptions, MovementFilter filter)
        {
            if (filter == null)
            {
                return true;
            }

            if (!string.IsNullOrEmpty(filter?.MovementType))
            {
                findOptions.AddCriterion(Criteria.StartsWith(MvtentFields.NUMMVT_MV, filter.MovementType));
            }

            if (filter?.StartDate != null)
            {
                findOptions.AddCriterion(Criteria.GreaterOrEquals(MvtentFields.DATMVT_MV, MappingTools.ToDateString(filter.StartDate)));
            }

            if (filter?.EndDate != null)
            {
                findOptions.AddCriterion(Criteria.LessOrEquals(MvtentFields.DATMVT_MV, MappingTools.ToDateString(filter.EndDate)));
            }

            if (!string.IsNullOrEmpty(filter?.Cistern))
            {
                findOptions.AddCriterion(Criteria.Equals(MvtentFields.CODCIT_CI, filter.Cistern));
            }

            if (!string.IsNullOrEmpty(filter?.Site))
            {
                findOptions.AddCriterion(Criteria.Equals(MvtentFields.CODSIT_SE, filter.Site));
            }

            // Null leaves the cistern unfiltered; true keeps movements whose cistern code differs
            // from the empty string, false keeps those equal to it.
            if (filter?.WithCistern != null)
            {
                if (filter.WithCistern.Value)
                {
                    findOptions.AddCriterion(Criteria.Different(MvtentFields.CODCIT_CI, string.Empty));
                }
                else
                {
                    findOptions.AddCriterion(Criteria.Equals(MvtentFields.CODCIT_CI, string.Empty));
                }
            }

            MovementsNumberResult numberResult = await GetMovementsFromLineCriteria(filter);

            // When no tank was given, Found is false and no criterion is added here, so the search
            // continues without a tank restriction; when no line matched, nothing can be found.
            if (numberResult.Found && numberResult.Movements != null)
            {
                // An empty list means the tanks matched no line, so the whole search is cut short
                // rather than run with an empty In list.
                if (numberResult.Movements.Count == 0)
                {
                    return false;
                }

                findOptions.AddCriterion(Criteria.In(MvtentFields.NUMMVT_MV, numberResult.Movements));
            }

            // Same handling as the tank result; a filter without preaffectation settings comes
            // back with null Movements and adds nothing.
            numberResult = await GetMovementsFromPreaffectationCriteria(filter);

            if (numberResult.Found && numberResult.Movements != null)
            {
                if (numberResult.Movements.Count == 0)
                {
                    return false;
                }

                findOptions.AddCriterion(Criteria.In(MvtentFields.NUMMVT_MV, numberResult.Movements));
            }

            // When Criteria is null, the lifted comparison null > 0 is false, so the search is
            // skipped.
            return findOptions.Criteria?.Count() > 0;
        }

        /// <summary>
        /// Builds the tank list from Tank plus Tanks without removing duplicates; for example Tank
        /// "C1" with Tanks ["C1","C2"] gives [C1, C1, C2]. Found is false when no tank was given,
        /// and true with an empty list when no line matched.
        /// </summary>
        private async Task<MovementsNumberResult> GetMovementsFromLineCriteria(MovementFilter filter)
        {
            List<string> containers = [];

            if (!string.IsNullOrEmpty(filter.Tank))
            {
                containers.Add(filter.Tank);
            }

            if (filter.Tanks != null && filter.Tanks.Count > 0)
            {
                containers.AddRange(filter.Tanks);
            }

            if (containers.Count <= 0)
            {
                return new MovementsNumberResult(false);
            }

            FindOptions findOptions = new();

            if (!string.IsNullOrEmpty(filter?.MovementType))
            {
                findOptions.AddCriterion(Criteria.StartsWith(MvtligFields.NUMMVT_MV, filter.MovementType));
            }

            // In this mode each tank gets its own condition, and all of them are OR-ed into one
            // criterion.
            if (filter.FromLastDump)
            {
                IList<IQueryCriterion> lastDumpCriteria = [];

                WineTankInformationsProvider wineTankInformationsProvider = new(dal);

                // GetLastDump is awaited once per tank, one after another.
                foreach (string? container in containers)
                {
                    DateTime? lastDump = await wineTankInformationsProvider.GetLastDump(container);

                    // A line concerns the tank when the tank is its "K"-typed origin or its
                    // "K"-typed destination.
                    AbstractCompositeCriterion posInMovementLine = Criteria.Or(
                        Criteria.And(Criteria.Equals(MvtligFields.TYPORI_ML, "K"), Criteria.Equals(MvtligFields.CODORI_ML, container)),
                        Criteria.And(Criteria.Equals(MvtligFields.TYPDES_ML, "K"), Criteria.Equals(MvtligFields.CODDES_ML, container))
                    );

                    if (lastDump.HasValue)
                    {
                        // Keeps lines at or after the last dump: a later operation date, or the
                        // same date with a time not earlier. For a dump on day D at 14:30, a line
                        // on D at 14:30 is kept and one at 14:29 is not.
                        AbstractCompositeCriterion posFromLastDump = Criteria.Or(
                            Criteria.Greater(MvtligFields.DATOPE_MO, MappingTools.ToDateString(lastDump.Value)),
                            Criteria.And(
                                Criteria.Equals(MvtligFields.DATOPE_MO, MappingTools.ToDateString(lastDump.Value)),
                                Criteria.GreaterOrEquals(MvtligFields.HEUOPE_MO, MappingTools.ToTimeString(lastDump.Value))));

                        lastDumpCriteria.Add(Criteria.And(posFromLastDump, posInMovementLine));
                    }
                    else
                    {
                        // A tank with no known last dump keeps all of its lines.
                        lastDumpCriteria.Add(posInMovementLine);
                    }
                }

                if (lastDumpCriteria.Count > 0)
                {
                    findOptions.AddCriterion(Criteria.Or(lastDumpCriteria));
                }
            }
            else
            {
                // Without FromLastDump, one In list per side covers every tank in a single
                // condition.
                findOptions.AddCriterion(Criteria.Or(
                    Criteria.And(Criteria.Equals(MvtligFields.TYPORI_ML, "K"), Criteria.In(MvtligFields.CODORI_ML, containers)),
                    Criteria.And(Criteria.Equals(MvtligFields.TYPDES_ML, "K"), Criteria.In(MvtligFields.CODDES_ML, containers))
                ));
            }

            // CreateCriteria uses the returned strings as movement numbers in an In criterion on
            // the header table.
            IList<string> movements = await ManagerFactory.GetManager<IMovementLineManager>().GetAllByMovementId(dal.Dal, findOptions);

            if (movements == null || movements.Count == 0)
            {
                // A null result is turned into an empty list, so the caller treats it as "no
                // match" and stops the search.
                return new MovementsNumberResult(true, []);
            }

            return new MovementsNumberResult(true, movements);
        }

        /// <summary>
        /// Unlike the line lookup, a missing preaffectation filter returns Found true with null
        /// Movements, which the caller also ignores.
        /// </summary>
        private async Task<MovementsNumberResult> GetMovementsFromPreaffectationCriteria(MovementFilter filter)
        {
            if (filter.PreaffecationsFilter == null)
            {
                return new MovementsNumberResult(true);
            }

            FindOptions findOptions = new();
            if (!string.IsNullOrEmpty(filter?.MovementType))
            {
                findOptions.AddCriterion(Criteria.StartsWith(MvtaffFields.NUMMVT_MV, filter.MovementType));
            }

            if (filter.PreaffecationsFilter.WithValidatedPreaffectation.HasValue)
            {
                if (filter.PreaffecationsFilter.WithValidatedPreaffectation.Value)
                {
                    findOptions.AddCriterion(Criteria.Equals(MvtaffFields.PAFVAL_MF, MappingTools.BoolToString(true)));
                }
                else
                {
                    // Different from the true string, so every stored value other than the
                    // validated one is selected.
                    findOptions.AddCriterion(Criteria.Different(MvtaffFields.PAFVAL_MF, MappingTools.BoolToString(true)));
                }
            }

            IList<string> movements = await ManagerFactory.GetManager<IMovementLocationHelperManager>().GetMovementId(dal.Dal, findOptions);

            if (movements == null || movements.Count == 0)
            {
                return new MovementsNumberResult(true, []);
            }

            return new MovementsNumberResult(true, movements);
        }

        /// <summary>
        /// Each entry may begin with '-' for a reversed sort or '+' (or nothing) for normal order;
        /// the flag is reset for each entry. For example ["-DateMvt", "NumeroMvt"] sorts by date
        /// reversed, then by number; list order gives sort priority.
        /// </summary>
        internal void AddOrder(FindOptions findOptions, IList<string> order)
        {
            if (order == null || order.Count == 0)
            {
                return;
            }

            bool reverse = false;

            foreach (string item in order)
            {
                string value = item;

                if (item.StartsWith('-'))
                {
                    reverse = true;
                    value = item[1..];
                }
                else if (item.StartsWith('+'))
                {
                    reverse = false;
                    value = item[1..];
                }
                else
                {
                    reverse = false;
                    value = item;
                }

                findOptions.AddToOrderBy(new SortInstruction(GetFieldName(value), reverse));
            }
        }

        /// <summary>
        /// Turns a MovementOrderBy name into the matching header column. Values the switch does not
        /// list give null.
        /// </summary>
        private string GetFieldName(string field)
        {
            var orderBy = EnumHelper.ToEnum<MovementOrderBy>(field);

            switch (orderBy)
            {
                case MovementOrderBy.DateMvt:
                    return MvtentFields.DATMVT_MV;
                case MovementOrderBy.HeureMvt:
                    return MvtentFields.HEUMVT_MV;
                case MovementOrderBy.NumeroMvt:
                    return MvtentFields.NUMMVT_MV;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Found tells whether a restriction should be applied; Movements holds the matching
        /// movement numbers, is null when no restriction applies and empty when nothing matched.
        /// </summary>
        private record MovementsNumberResult(bool Found, IList<string> Movements = null);
    }
}
