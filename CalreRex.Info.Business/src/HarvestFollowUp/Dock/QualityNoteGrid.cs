/*
 * Works out which quality notation a shipped palette earns from the notation grid of its arrival
 * center. QualityNoteGridFacade checks the palette and its center, loads the grid header, wraps it
 * in QualityNoteGrid and hands it to QualityNoteGridEvaluator. The evaluator turns each grid
 * criterion, in list order, into a parameter bound to numbered detail columns (C01, C02, ...). It
 * then queries the grid's pgnqdet lines whose columns match each parameter exactly or by wildcard,
 * and scores them so the most specific line wins. The winning line's notation code is loaded and
 * returned as a success; a failure result is returned when no line fits.
 */
namespace CalreRex.Info.Business.HarvestFollowUp.Dock
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using CalreRex.Common.Tools.Common;
    using CalreRex.Data.Entities;
    using CalreRex.Data.Entities.Manager.Base;
    using CalreRex.Data.Entities.Manager.Entities;
    using CalreRex.Data.Entities.Manager.HarvestFollowUp;
    using CalreRex.Data.Entities.Model;
    using CalreRex.Info.Business.Tools;
    using CalreRex.Info.Model.Base;
    using CalreRex.Info.Model.HarvestFollowUp;
    using Id.Common.Introspection;
    using Id.Common.Mapping;
    using Id.Common.Query;
    using Id.Common.Query.Criteria;
    using Id.Common.Query.Sort;
    using Id.Common.Text;
    using BriroDor.Base;
    using CalreRex.Data.Entities.Manager.Base;
    using CalreRex.Info.Model.HarvestFollowUp.Dock;
    using Id.Common.Validation;
    using Id.Common.Exceptions.Data;

    /// <summary>
    /// La grille de calcul des notes 
    /// </summary>
    public class QualityNoteGrid : ICalculationGrid<FullPaletteInfo, string>
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="grid">grille informations</param>
        public QualityNoteGrid(QualityNoteGridInfo grid)
        {
            Grid = grid;
        }

        /// <summary>
        /// La grille
        /// </summary>
        public QualityNoteGridInfo Grid { get; }

        /// <summary>
        /// The position of each criterion in this list is the column number the evaluator uses, so
        /// reordering the list changes which detail columns are compared.
        /// </summary>
        public IList<string> GetCriteria()
        {
            return  Grid.Criteria;
        }
    }

    /// <summary>
    /// Evaluateur de grille pour les notes qualité
    /// </summary>
    public class QualityNoteGridEvaluator : ICalculationGridEvaluator<QualityNoteGrid, FullPaletteInfo, string>
    {
        /// <summary>
        /// Only the Dal member of this wrapper is handed to the managers.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// The grid's code restricts the detail lines, and its criteria define the parameters.
        /// </summary>
        private QualityNoteGrid grid;

        /// <summary>
	    /// Constructor.
	    /// </summary>
        /// <param name="dal"></param>
        /// <param name="grid"></param>
        public QualityNoteGridEvaluator(IDalApports dal, QualityNoteGrid grid)
        {
            this.dal = dal;
            this.grid = grid;
        }

        /// <summary>
        /// Calcul de la note
        /// </summary>
        /// <param name="data">palette</param>
        /// <returns>note (si disponible)</returns>
        public async Task<Tuple<bool, string>> GetValue(FullPaletteInfo data)
        {
            // Parameters are built first because both the query filter and the scoring read the
            // same list by position.
            var parameters = await GetParameters(data);
            var filter = CreateFindOptions(parameters);
            // The query returns only lines of this grid that pass every parameter's filter, sorted
            // by the order-by columns added for each parameter.
            var candidates = await ManagerFactory.GetManager<IQualityNotationGridDetailManager>().GetAllAsync(dal.Dal, filter);
            if (TreatCandidateLines(candidates, parameters, out var result))
            {
                return new Tuple<bool, string>(true, result);
            }

            // When no line is usable, the flag is false and the note is null; the facade turns
            // this into a failed evaluation.
            return new Tuple<bool, string>(false, null);
        }

        private async Task<IList<GridParameter>> GetParameters(FullPaletteInfo data)
        {
            IList<GridParameter> result = new List<GridParameter>();
            var plans = grid.GetCriteria();
            // Criteria are processed one after another, each awaiting its own database read, so
            // the result list keeps the grid's order and each index matches its column number.
            foreach (var plan in plans)
            {
                result.Add(await CreateGridParameter(data, plan));
            }
            return result;
        }

        /// <summary>
        /// Only criteria whose upper-cased prefix is PAL_CRQ are known. The rest of the original
        /// string, from position 7 on, is the quality criterion code.
        /// </summary>
        private async Task<GridParameter> CreateGridParameter(FullPaletteInfo data, string crit)
        {
            
            // Behaviour : get all the picking grids that fit the grid kind
            // Because the grids do not cover every possible value, we have to prioritize those with more criteria filled

            if (crit.ToUpper().Truncate(7) == "PAL_CRQ")
            {
                // For example, PAL_CRQABC reads criterion ABC.
                var qualityCode = crit.Substring(7);
                return await CreateGridParameterFromQualityCriterion(data, qualityCode);
            }
            else
            {
                // An unknown criterion aborts the whole evaluation. Skipping it instead would
                // shift the column numbers of every later criterion.
                throw new ArgumentException("Unknown criterion code " + crit);
            }
        }

        /// <summary>
        /// The criterion definition decides how the criterion is matched, and the palette supplies
        /// the value to match.
        /// </summary>
        private async Task<GridParameter> CreateGridParameterFromQualityCriterion(FullPaletteInfo data, string qualityCriterion)
        {
            var criterion = await ReadQualityCriterion(qualityCriterion);
            return new GridParameter()
            {
                Kind = GetDataTypeFromQualityCriterion(criterion),
                RawValue = GetQualityCriterionValue(data, qualityCriterion),
            };
        }

        /// <summary>
        /// Numeric criteria are matched by ranges; value lists, dates and any
        /// other type are matched by exact code.
        /// </summary>
        private ParameterKind GetDataTypeFromQualityCriterion(QualityCriterionInfo criterion)
        {
            // Only Numeric maps to Interval. The ValueList and Date cases return the same Code
            // kind as the default case.
            switch(criterion.DataType)
            {
                case QualityCriterionDataType.Numeric:
                    return ParameterKind.Interval;
                case QualityCriterionDataType.ValueList:
                    return ParameterKind.Code;
                case QualityCriterionDataType.Date:
                    return ParameterKind.Code;
                default:
                    return ParameterKind.Code;
            }
        }

        private string GetQualityCriterionValue(FullPaletteInfo data, string qualityCriterion)
        {
            // A null Criteria collection and a palette without an entry for this criterion code
            // both yield an empty string. For a Code parameter, an empty value then matches only
            // lines whose column is empty.
            var criterion = data.Criteria?.FirstOrDefault(c => c.Criterion.Equals(qualityCriterion));
            return criterion?.Value ?? string.Empty;
        }

        private async Task<QualityCriterionInfo> ReadQualityCriterion(string qualityCriterion)
        {
            // The pcritqu row is read by code and mapped to its info form; only its DataType is
            // used afterwards.
            return MapperFacade.Map<pcritqu, QualityCriterionInfo>(await ManagerFactory.GetManager<IQualityCriterionManager>().GetByCode(dal.Dal, new QualityCriterionPk { Code = qualityCriterion }).GetObjectAsync());
        }

        private FindOptions CreateFindOptions(IList<GridParameter> parameters)
        {
            var result = new FindOptions();

            // This first criterion limits candidates to detail lines of the grid being evaluated.
            // The per-parameter criteria below are added to the same options.
            result.AddCriterion(
                Criteria.Equals(PgnqdetFields.CODGNQ_GN, grid.Grid.Code)
                );

            // The index is incremented before use, so the first parameter maps to C01 columns, the
            // second to C02, and so on.
            int index = 0;
            foreach (var parameter in parameters)
            {
                ++index;

                AddCriterionToOptions(result, index, parameter);
            }

            return result;
        }

        private void AddCriterionToOptions(FindOptions options, int index, GridParameter parameter)
        {
            switch (parameter.Kind)
            {
                case ParameterKind.Code:
                    // A code column passes when it equals the palette's value or is empty, so an
                    // empty column acts as a wildcard. The second parameter, for example, tests
                    // C02COD_GN.
                    var codeName = "C" + index.ToString("00") + "COD_GN";
                    options.AddCriterion(
                        Criteria.Or(
                            Criteria.Equals(codeName, parameter.RawValue),
                            Criteria.Equals(codeName, string.Empty)
                            )
                        );
                    // The order-by instructions set the order in which candidates are scored. Only
                    // a strictly higher score replaces the current best, so this order settles
                    // ties between equally scored lines.
                    options.AddToOrderBy(
                        new SortInstruction(codeName, true)
                        );
                    break;
                case ParameterKind.Interval:
                    var startName = "C" + index.ToString("00") + "DEB_GN";
                    var endName = "C" + index.ToString("00") + "FIN_GN";
                    // Bounds are inclusive: for a value of 12, a line with range 10..15 passes and
                    // one with 13..20 does not. A line with both bounds at 0 has no interval and
                    // passes whatever the value.
                    var numericValue = ParseTools.GetNumericValue(parameter.RawValue, 0);
                    options.AddCriterion(
                        Criteria.Or(
                            Criteria.And( // within interval
                                Criteria.LessOrEquals(startName, (double)numericValue),
                                Criteria.GreaterOrEquals(endName, (double)numericValue)
                                ),
                            Criteria.And( // no interval defined on line
                                Criteria.Equals(startName, 0),
                                Criteria.Equals(endName, 0)
                            )
                        )
                    );
                    // Sorting is on the start bound, then the end bound.
                    options.AddToOrderBy(
                        new SortInstruction(startName, true),
                        new SortInstruction(endName, true)
                        );
                    break;
            }
        }

        private bool TreatCandidateLines(IList<pgnqdet> candidates, IList<GridParameter> parameters, out string result)
        {
            // An empty candidate list returns false at once.
            if (candidates != null && candidates.Count == 0)
            {
                result = null;
                return false;
            }

            // Each parameter scores at most 2, so maxScore is reached only by a line that sets and
            // matches an explicit value for every parameter, and that line is returned without
            // scanning the rest. With no parameters, maxScore is 0 and no line can beat the
            // starting best of 0.
            var maxScore = parameters.Count * 2;
            var maxFoundScore = 0;
            var foundScore = 0;
            result = null;
            var helper = IntrospectionHelper.GetIntrospectionHelper(typeof(pgnqdet));

            foreach (var line in candidates)
            {
                foundScore = ComputeCandidateScore(helper, line, parameters);

                // The comparison is strictly greater, so on a tie the line that came earlier in
                // query order keeps the result.
                if (foundScore > maxFoundScore)
                {
                    result = line.CODNOT_NQ;
                    maxFoundScore = foundScore;
                    if (foundScore == maxScore)
                    {
                        return true;
                    }
                }
            }

            // A best score of 0 can only occur when every parameter is an interval and none
            // matched, because code parameters always add at least 1. Such lines do not count as a
            // result.
            if (maxFoundScore == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Example with a code parameter followed by a numeric one (maxScore 4) and a value of 15.
        /// A line with C01COD_GN empty and C02 range 10..20 scores 1 + 2 = 3. A line with the exact
        /// code and range 0..0 scores 2 + 0 = 2. A line with the exact code and range 10..20 scores
        /// 4 and is returned immediately.
        /// </summary>
        private int ComputeCandidateScore(IntrospectionHelper helper, pgnqdet line, IList<GridParameter> parameters)
        {
            var result = 0;
            var index = 0;

            foreach (var parameter in parameters)
            {
                ++index; // 1-based naming...

                switch (parameter.Kind)
                {
                    case ParameterKind.Code:
                        var codeName = "C" + index.ToString("00") + "COD_GN";

                        // The query already dropped lines whose code differs, so a non-empty
                        // column here is an exact match worth 2, and an empty wildcard column
                        // earns 1.
                        if (string.IsNullOrEmpty(helper.GetProperty(line, codeName)))
                        {
                            result += 1; // no code criterion on the line
                        }
                        else
                        {
                            result += 2; // code found
                        }
                        break;
                    case ParameterKind.Interval:
                        var startName = "C" + index.ToString("00") + "DEB_GN";
                        var endName = "C" + index.ToString("00") + "FIN_GN";

                        var currentValue = ParseTools.GetNumericValue(parameter.RawValue, 0);
                        var intervalStart = ParseTools.GetNumericValue(helper.GetProperty(line, startName));
                        var intervalEnd = ParseTools.GetNumericValue(helper.GetProperty(line, endName));

                        // A matched interval earns 2 and an unmatched one adds nothing. A line
                        // whose bounds read as 0 and 0 passed the query as having no interval, but
                        // here it only scores for a value of 0.
                        if (currentValue >= intervalStart && currentValue <= intervalEnd)
                        {
                            result += 2; // Interval defined, mach
                            break;
                        }
                        break;

                }
            }

            return result;
        }

        /// <summary>
        /// Kind selects which columns and which comparison apply. RawValue is the palette's value
        /// as text, parsed as a number only for Interval.
        /// </summary>
        private class GridParameter
        {
            public ParameterKind Kind { get; set; }

            public string RawValue { get; set; }
        }

        private enum ParameterKind
        {
            Code,
            Interval,
        }
    }

    /// <summary>
    /// Facade pour l'évaluation de la note qualité
    /// </summary>
    public class QualityNoteGridFacade
    {
        private IDalApports dal;

        /// <summary>
	    /// Constructor.
	    /// </summary>
        /// <param name="dal"></param>
        public QualityNoteGridFacade(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Evalue la note associée à une palette
        /// </summary>
        /// <param name="year">année</param>
        /// <param name="paletteId">palette</param>
        /// <returns>note</returns>
        /// <exception cref="DataNotFoundException">si la palette n'existe pas</exception>
        public async Task<GridEvaluationInfo> EvaluateNoteOnPalette(string year, string paletteId)
        {
            var reader = new Palettes.PaletteReader(dal);
            // A palette that cannot be read becomes a DataNotFoundException rather than a failed
            // evaluation.
            var palette = await reader.GetPaletteInformations(year, paletteId, false, true, false, false);
            if (palette is null)
            {
                throw new DataNotFoundException($"La palette {paletteId} n'existe pas");
            }

            return await EvaluateNoteOnPalette(palette);
        }

        /// <summary>
        /// Evalue la note associée à une palette
        /// </summary>
        /// <param name="palette">palette</param>
        /// <returns>note</returns>
        /// <exception cref="ArgumentNullException">si la palette est nulle</exception>
        /// <exception cref="DataValidationException">si la palette est incorrecte : non expédiée, grille non référencée.</exception>
        public async Task<GridEvaluationInfo> EvaluateNoteOnPalette(FullPaletteInfo palette)
        {
            ArgumentNullException.ThrowIfNull(palette);

            // An empty ArrivalCenter means the palette has not been shipped. Without a center
            // there is no grid to look up, so validation fails before any grid work.
            if (string.IsNullOrEmpty(palette.ArrivalCenter))
            {
                throw new DataValidationException($"La palette {palette.ExternalCode} n'est pas expédiée");
            }

            // Behaviour
            // - read center from dest center of pallet
            // - retrieve grid from center GRLNQL_CN

            var quals = await GetGridDefinition(palette);
            var qualityGrid = new QualityNoteGrid(quals);
            // A new grid and evaluator are built on each call, so nothing carries over between
            // evaluations.
            var evaluator = new QualityNoteGridEvaluator(dal, qualityGrid);
            var (result, note) = await evaluator.GetValue(palette);
            if (result)
            {
                // The code from the winning line is loaded as a full notation. A code missing from
                // the notation table raises InvalidOperationException instead of producing a
                // failed result.
                return GridEvaluationInfo.Success(await LoadQualityNotation(note));
            }
            else
            {
                return GridEvaluationInfo.Fail();
            }
        }

        /// <summary>
        /// Checks run in a fixed order: the center must exist, GSTNQL_CN must be true, GRLNQL_CN
        /// must be non-empty, and the grid header must exist. Each failure throws
        /// DataValidationException with its own message, so only the first failing check is
        /// reported.
        /// </summary>
        private async Task<QualityNoteGridInfo> GetGridDefinition(FullPaletteInfo palette)
        {
            var center = await ManagerFactory.GetManager<ICenterManager>().GetByCode(dal.Dal, new CenterPk { Code = palette.ArrivalCenter }).GetObjectAsync();
            if (center is null)
            {
                throw new DataValidationException($"Le centre {palette.ArrivalCenter} n'existe pas");
            }

            if (!center.GSTNQL_CN)
            {
                throw new DataValidationException($"Le centre {center.CODCEN_CN} ne gère pas les notes qualité");
            }

            if (string.IsNullOrEmpty(center.GRLNQL_CN))
            {
                throw new DataValidationException($"Le centre {center.CODCEN_CN} n'utilise pas de grille de calculs pour les notes qualité");
            }

            var grid = await ManagerFactory.GetManager<IQualityNotationGridHeaderManager>().GetByCode(dal.Dal, new QualityNotationGridHeaderPk { Code = center.GRLNQL_CN }).GetObjectAsync();
            if (grid is null)
            {
                throw new DataValidationException($"La grille {center.GRLNQL_CN} n'existe pas");
            }

            return MapperFacade.Map<pgnqent, QualityNoteGridInfo>(grid);
        }

        private async Task<QualityNotationInfo> LoadQualityNotation(string note)
        {
            var qual = await ManagerFactory.GetManager<IQualityNotationManager>().GetByCode(dal.Dal, new QualityNotationPk { Code = note }).GetObjectAsync();
            if (qual is null)
            {
                throw new InvalidOperationException($"La note qualité {note} n'existe pas");
            }

            return MapperFacade.Map<pntqual, QualityNotationInfo>(qual);
        }
    }
}
