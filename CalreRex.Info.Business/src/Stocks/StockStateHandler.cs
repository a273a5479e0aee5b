/*
 * Builds a report of stock lines for harvesters. A movement manager computes the raw lines.
 * Depending on the options, zero lines are dropped and the rest are sorted. Quantities are then
 * converted into the requested unit and mapped to info objects, and lines that end up with the
 * same key may be merged. GetState runs Init first, because the mapping step reads the converter
 * and unit codes that Init stores in fields. A separate helper adds up the quantities of raw stock
 * lines into one summary struct.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Model.Stocks;
using BriroDor.Base;

namespace CalreRex.Info.Business.Stocks
{
    /// <summary>
    /// State lives in instance fields and is reset by each GetState call, so one instance should
    /// not serve overlapping calls.
    /// </summary>
    public class StockStateHandler
    {
        /// <summary>
        /// Created in Init. MapDataToInfo uses it to convert every quantity.
        /// </summary>
        private UnitConverter converter;
        /// <summary>
        /// Target unit codes for the bottle-equivalent and hectolitre cases, read from parameters
        /// in Init.
        /// </summary>
        private string eq1Unit;
        private string hlUnit;
        private readonly IDalApports dal;

        public StockStateHandler(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Pipeline: read the parameters, let the manager compute the lines from the translated
        /// filters and breaks, filter and sort, then convert, map and possibly merge. The sort
        /// order set here carries through to the result.
        /// </summary>
        public async Task<IList<HarvesterStockInfo>> GetState(HarvesterStockFilter filters, HarvesterStockOptions options)
        {
            await Init();

            var state = await ManagerFactory.GetManager<IMovementManager>()
                .ComputeState(dal.Dal, CreateStockOptions(filters, options));
            // ApplyOptions also checks for null. CreateStockOptions and ToStockLivreurInfo read
            // options without a check.
            if (options != null)
            {
                state = ApplyOptions(state, options);
            }

            return await ToStockLivreurInfo(state, options);
        }

        private async Task Init()
        {
            converter = new UnitConverter(dal);
            IParameterManager parameterManager = ManagerFactory.GetManager<IParameterManager>();
            eq1Unit = await parameterManager.ReadStringParameter(dal.Dal, "STOCK_UNIT_EQBOUT1", null, null);
            hlUnit = await parameterManager.ReadStringParameter(dal.Dal, "STOCK_UNIT_HLCERCL", null, null);
        }

        /// <summary>
        /// Lines are mapped one at a time and in order, so the sorted order from ApplyOptions is
        /// kept.
        /// </summary>
        private async Task<IList<HarvesterStockInfo>> ToStockLivreurInfo(IList<StockState> state, HarvesterStockOptions options)
        {
            IList<HarvesterStockInfo> result = new List<HarvesterStockInfo>();

            foreach (var stock in state)
            {
                result.Add(await MapDataToInfo(stock, options));
            }

            // Merging happens only when quantities were converted to a shared unit. Two lines with
            // the same key but different source units, both converted to hlUnit, get the same Unit
            // and collapse into one. When Breaks is All, no merging is done.
            if (options.UnitType != StockUnitType.ArticleQuantity && options.Breaks != StockStateBreak.All)
            {
                result = GroupResults(result);
            }

            return result;
        }

        /// <summary>
        /// The first line with a given key stays in place and later matches are added into it, so
        /// the output keeps first-occurrence order. Each line is compared by a linear search over
        /// the lines kept so far.
        /// </summary>
        private IList<HarvesterStockInfo> GroupResults(IList<HarvesterStockInfo> state)
        {
            List<HarvesterStockInfo> result = new List<HarvesterStockInfo>();

            foreach (var stock in state)
            {
                // The key covers every descriptive field except ArticleData and
                // MovementsIdentifiers.
                var existing = result.Find(x => x.Type == stock.Type && x.Deposit == stock.Deposit && x.Harvester == stock.Harvester
                    && x.Article == stock.Article && x.Unit == stock.Unit && x.Batch == stock.Batch
                    && x.Location == stock.Location && x.Year == stock.Year);
                if (existing == null)
                {
                    result.Add(stock);
                }
                else
                {
                    MergeStates(existing, stock);
                }
            }

            return result;
        }

        /// <summary>
        /// Sums all seven quantity fields of s into existing and appends the movement identifiers
        /// of s. Both lines are assumed to be in the same unit already, which GroupResults
        /// guarantees by including Unit in its key.
        /// </summary>
        private void MergeStates(HarvesterStockInfo existing, HarvesterStockInfo s)
        {
            existing.InitialQuantity += s.InitialQuantity;
            existing.PlannedQuantity.InputQuantity += s.PlannedQuantity.InputQuantity;
            existing.PlannedQuantity.OutputQuantity += s.PlannedQuantity.OutputQuantity;
            existing.RealQuantity.InputQuantity += s.RealQuantity.InputQuantity;
            existing.RealQuantity.OutputQuantity += s.RealQuantity.OutputQuantity;
            existing.Warrants.InputQuantity += s.Warrants.InputQuantity;
            existing.Warrants.OutputQuantity += s.Warrants.OutputQuantity;

            foreach (var i in s.MovementsIdentifiers)
            {
                existing.MovementsIdentifiers.Add(i);
            }
        }

        /// <summary>
        /// ArticleQuantity keeps each line's own unit. The other two cases replace it with the unit codes read
        /// in Init.
        /// </summary>
        private string GetUnit(string unit, HarvesterStockOptions options) => (options?.UnitType ?? StockUnitType.ArticleQuantity) switch
        {
            StockUnitType.ArticleQuantity => unit,
            StockUnitType.BottleEquivalentQuantity => eq1Unit,
            StockUnitType.HectoliterQuantity => hlUnit,
            _ => ""
        };

        /// <summary>
        /// Every quantity is converted from the line's own unit to the target unit from GetUnit.
        /// Under ArticleQuantity, source and target are the same unit.
        /// </summary>
        private async Task<HarvesterStockInfo> MapDataToInfo(StockState s, HarvesterStockOptions options)
        {
            // An options value outside the three known unit types gives an empty unit code, and
            // that empty code is passed to the converter as the target.
            string unit = GetUnit(s.Unit, options);

            return new HarvesterStockInfo
            {
                Type = s.Type == StockType.Physical ? StockTypeInfo.Physical : StockTypeInfo.Duty,
                Deposit = s.Deposit,
                Location = s.Location,
                Harvester = s.Harvester,
                Year = s.Year,
                Batch = s.Batch,
                Article = s.Article,
                ArticleData = MapArticleInformations(s),

                InitialQuantity = await converter.Convert(s.InitialQuantity, s.Unit, unit, true),
                PlannedQuantity = new StockQuantityInfo
                {
                    InputQuantity = await converter.Convert(s.PlannedQuantity.InputQuantity, s.Unit, unit, true),
                    OutputQuantity = await converter.Convert(s.PlannedQuantity.OutputQuantity, s.Unit, unit, true)
                },
                RealQuantity = new StockQuantityInfo
                {
                    InputQuantity = await converter.Convert(s.RealQuantity.InputQuantity, s.Unit, unit, true),
                    OutputQuantity = await converter.Convert(s.RealQuantity.OutputQuantity, s.Unit, unit, true)
                },

                Warrants = new StockQuantityInfo
                {
                    InputQuantity = await converter.Convert(s.Warrants.InputQuantity, s.Unit, unit, true),
                    OutputQuantity = await converter.Convert(s.Warrants.OutputQuantity, s.Unit, unit, true)
                },
                Unit = unit,
                MovementsIdentifiers = s.IdtsMovements
            };
        }

        /// <summary>
        /// Returns null when the line has no article details. Code comes from the line's Article,
        /// not from the details object.
        /// </summary>
        private ArticleInformations MapArticleInformations(StockState s)
        {
            if (s.ArticleInformations == null)
            {
                return null;
            }

            return new ArticleInformations
            {
                Code = s.Article,
                Label = s.ArticleInformations.Label,
                Family = s.ArticleInformations.Family,
                FamilyLabel = s.ArticleInformations.FamilyLabel,
                Nature = s.ArticleInformations.Nature,
                Stage = s.ArticleInformations.Stage,
                StageLabel = s.ArticleInformations.StageLabel
            };
        }

        /// <summary>
        /// Translates the caller's filter into the manager's filter. StockType "DRT" selects Duty,
        /// and any other value, including null, selects Physical.
        /// </summary>
        private StockOptions CreateStockOptions(HarvesterStockFilter filters, HarvesterStockOptions options)
        {
            StockOptions stockStateOptions = new()
            {
                Filters = new StockFilters
                {
                    Company = filters.Company,
                    Type = filters.StockType == "DRT" ? StockType.Duty : StockType.Physical,
                    Deposit = filters.Deposit,
                    MinimumYear = filters.MinYear,
                    MaximumYear = filters.MaxYear,
                    StartDate = filters.StartDate,
                    EndDate = filters.EndDate
                },
                Breaks = CreateStockStateBreaks(options.Breaks)
            };

            // Each list filter is copied only when supplied, so a null caller list leaves the
            // StockFilters default untouched.
            if (filters.Locations != null)
            {
                stockStateOptions.Filters.Locations = new List<string>(filters.Locations);
            }

            if (filters.Harvesters != null)
            {
                stockStateOptions.Filters.Harvesters = new List<string>(filters.Harvesters);
            }

            if (filters.ExcludedHarvesters != null)
            {
                stockStateOptions.Filters.ExcludedHarvesters = new List<string>(filters.ExcludedHarvesters);
            }

            if (filters.Articles != null)
            {
                stockStateOptions.Filters.Articles = new List<string>(filters.Articles);
            }

            if (filters.Batches != null)
            {
                stockStateOptions.Filters.Batches = new List<string>(filters.Batches);
            }

            if (filters.IgnoredBills != null)
            {
                // The caller's IgnoredBills populate the manager's IgnoredPieces.
                stockStateOptions.Filters.IgnoredPieces = new List<string>(filters.IgnoredBills);
            }

            return stockStateOptions;
        }

        /// <summary>
        /// Converts one flag enum into the other, one flag at a time. For example, Deposit|Year
        /// becomes StockBreak.Deposit|StockBreak.Year.
        /// </summary>
        private StockBreak CreateStockStateBreaks(StockStateBreak breaks)
        {
            // All is mapped directly rather than assembled from individual flags.
            if (breaks == StockStateBreak.All)
            {
                return StockBreak.All;
            }

            // With no flags set, the result stays at the default (zero) value.
            StockBreak result = default;

            if (breaks.HasFlag(StockStateBreak.Deposit))
            {
                result |= StockBreak.Deposit;
            }

            if (breaks.HasFlag(StockStateBreak.Year))
            {
                result |= StockBreak.Year;
            }

            if (breaks.HasFlag(StockStateBreak.Harvester))
            {
                result |= StockBreak.Harvester;
            }

            if (breaks.HasFlag(StockStateBreak.Article))
            {
                result |= StockBreak.Article;
            }

            if (breaks.HasFlag(StockStateBreak.Location))
            {
                result |= StockBreak.Location;
            }

            if (breaks.HasFlag(StockStateBreak.Batch))
            {
                result |= StockBreak.Batch;
            }

            return result;
        }

        private IList<StockState> ApplyOptions(IList<StockState> state, HarvesterStockOptions options)
        {
            if (options == null)
            {
                return state;
            }

            IEnumerable<StockState> result = state;

            // A line is dropped only when both its available and real quantities are zero. For
            // example, real 0 with available 5 is kept.
            if (!options.WithZeroStock)
            {
                result = state.Where(s => s.GetAvailableQuantity() != decimal.Zero || s.GetRealQuantity() != decimal.Zero);
            }

            // Each order sorts by deposit first and then by a different key sequence. An
            // unrecognised order keeps the manager's order.
            result = options.Order switch
            {
                Model.Stocks.StockOrder.DepotArticleAnneeLotLivreur => result.OrderBy(s => s.Deposit).ThenBy(s => s.Article).ThenBy(s => s.Year).ThenBy(s => s.Batch).ThenBy(s => s.Harvester),
                Model.Stocks.StockOrder.DepotLivreurArticleAnneeLot => result.OrderBy(s => s.Deposit).ThenBy(s => s.Harvester).ThenBy(s => s.Article).ThenBy(s => s.Year).ThenBy(s => s.Batch),
                Model.Stocks.StockOrder.DepotArticleLotAnneeLivreur => result.OrderBy(s => s.Deposit).ThenBy(s => s.Article).ThenBy(s => s.Batch).ThenBy(s => s.Year).ThenBy(s => s.Harvester),
                _ => result
            };

            // Materialises the lazy filter and sort before mapping starts.
            return result.ToList();
        }
    }

    /// <summary>
    /// Totals over raw stock lines, in each line's own unit with no conversion.
    /// </summary>
    public struct StockStateSumup
    {
        public decimal Initial { get; set; }
        public decimal Input { get; set; }
        public decimal Output { get; set; }
        public decimal Real { get; set; }
        public decimal Available { get; set; }
        public decimal Warrant { get; set; }
    }

    public static class StockStateHelper
    {
        /// <summary>
        /// Input and Output add up real movements only. Planned and warrant movements reach the
        /// totals only through the Real, Available and Warrant helper methods. An empty list yields
        /// all zeros.
        /// </summary>
        public static StockStateSumup Sumup(IList<StockState> stockLines)
        {
            StockStateSumup sumup = new StockStateSumup
            {
            };

            foreach (var line in stockLines)
            {
                sumup.Initial += line.InitialQuantity;
                sumup.Input += line.RealQuantity.InputQuantity;
                sumup.Output += line.RealQuantity.OutputQuantity;
                sumup.Real += line.GetRealQuantity();
                sumup.Available += line.GetAvailableQuantity();
                sumup.Warrant += line.GetWarrantedQuantity();
            }

            return sumup;
        }
    }
}
