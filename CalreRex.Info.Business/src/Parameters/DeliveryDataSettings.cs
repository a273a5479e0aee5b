/*
 * Loads delivery settings from general parameters: quality criteria, additional quantities and
 * measurement units. LoadParameters fetches all relevant parameters in one query into a dictionary
 * keyed by parameter code, and each loader then reads from that dictionary by exact code instead
 * of querying again. Quality criteria need one more query, run after their slots are read, to
 * replace each placeholder criterion with the full criterion record.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Info.Business.Parameters;

public class DeliveryDataSettings : ILoadableParameters
{
    /// <summary>
    /// Both lists are only appended to by the loaders, never cleared, and each entry keeps its
    /// parameter slot number as Index.
    /// </summary>
    public IList<DeliveryQualityCriterion> QualityCriteria { get; } = [];
    public IList<DeliveryAdditionalQuantity> AdditionalQuantities { get; } = [];

    /// <summary>
    /// The unit properties stay null when their parameter is absent.
    /// </summary>
    public string? KiloUnit { get; private set; }
    public string? GrossVolumeUnit { get; private set; }
    public string? NetVolumeUnit { get; private set; }
    public string? RebecheVolumeUnit { get; private set; }
    public string? SurfaceUnit { get; private set; }

    public async Task LoadParameters(IDalApports dal)
    {
        var parameters = await LoadParametersBulk(dal);
        await LoadCriteria(dal, parameters);
        await LoadQuantities(dal, parameters);
        await LoadUnits(dal, parameters);
    }

    /// <summary>
    /// Filtering by code prefix lets one database round trip serve all loaders; the dictionary key
    /// is the full parameter code, a prefix followed by a two-digit slot or a unit name.
    /// </summary>
    private async Task<IDictionary<string, ppargen>> LoadParametersBulk(IDalApports dal)
        => await ManagerFactory.GetManager<IParameterManager>().GetQuery(dal.Dal)
            .Where(p => p.CODPAR_PG.StartsWith("APPT_CRQU_")
                || p.CODPAR_PG.StartsWith("APPT_GPCQ_")
                || p.CODPAR_PG.StartsWith("APPT_SPCQ_")
                || p.CODPAR_PG.StartsWith("APPT_VSCQ_")
                || p.CODPAR_PG.StartsWith("APPT_UNCQ_")
                || p.CODPAR_PG.StartsWith("APPT_CQTE_")
                || p.CODPAR_PG.StartsWith("APPT_VQTE_")
                || p.CODPAR_PG.StartsWith("APPT_UQTE_")
                || p.CODPAR_PG.StartsWith("APPT_UNIT_")
                || p.CODPAR_PG.StartsWith("APPT_UNIT_")
                || p.CODPAR_PG.StartsWith("APPT_UNIT_")
                || p.CODPAR_PG.StartsWith("APPT_UNIT_")
                || p.CODPAR_PG.StartsWith("APPT_UNIT_"))
            .ToDictionaryAsync(p => p.CODPAR_PG, p => p);

    private async Task LoadCriteria(IDalApports dal, IDictionary<string, ppargen> parameters)
    {
        // Criterion slots run from 1 to 10, suffixes "01" to "10"; a slot is taken only when its
        // code parameter exists with a non-empty value, so gaps are allowed and Index keeps the
        // slot number.
        for (int index = 1; index <= 10; index++)
        {
            string suffix = index.ToString("00");
            // If code
            if (parameters.TryGetValue("APPT_CRQU_" + suffix, out ppargen? codeName) && !string.IsNullOrEmpty(codeName.VALEUR_PG))
            {
                // The companion parameters are optional: a missing one leaves its variable null,
                // so grouping falls back to "IDT", separation to "COP", VisualizationOnly is true
                // only for the value "1", and Unit stays null.
                parameters.TryGetValue("APPT_GPCQ_" + suffix, out var groupMode);
                parameters.TryGetValue("APPT_SPCQ_" + suffix, out var splitMode);
                parameters.TryGetValue("APPT_VSCQ_" + suffix, out var consultOnly);
                parameters.TryGetValue("APPT_UNCQ_" + suffix, out var unit);
                QualityCriteria.Add(new()
                {
                    Index = index,
                    Criterion = new() { Code = codeName.VALEUR_PG },  // Will load criterion parameters below
                    GroupingMode = groupMode?.VALEUR_PG ?? "IDT",
                    SeparationMode = splitMode?.VALEUR_PG ?? "COP",
                    VisualizationOnly = consultOnly?.VALEUR_PG == "1",
                    Unit = unit?.VALEUR_PG
                });
            }

        }
        // Runs after the loop so every criterion code is known and a single query can resolve them
        // all.
        await LoadCriteriaInfo(dal);
    }

    private async Task LoadCriteriaInfo(IDalApports dal)
    {
        var codes = QualityCriteria.Select(c => c.Criterion.Code);
        // Returning early skips the query when no criterion slot was configured.
        if (!codes.Any())
        {
            return;
        }
        var crits = MapperFacade.MapList<pcritqu, QualityCriterionInfo>(
            await ManagerFactory.GetManager<IQualityCriterionManager>().GetQuery(dal.Dal)
                .Where(c => codes.Contains(c.CODCRQ_CQ))
                .ToListAsync());
        foreach (var param in QualityCriteria)
        {
            // A code with no matching criterion record leaves Criterion null for that entry.
            param.Criterion = crits.FirstOrDefault(c => c.Code == param.Criterion.Code);
        }
    }
    private async Task LoadQuantities(IDalApports dal, IDictionary<string, ppargen> parameters)
    {
        // Additional quantity slots run from 1 to 5 and follow the same rule as criteria, keyed on
        // a non-empty label parameter.
        for (int index = 1; index <= 5; index++)
        {
            string suffix = index.ToString("00");
            // If code
            if (parameters.TryGetValue("APPT_CQTE_" + suffix, out ppargen? label) && !string.IsNullOrEmpty(label.VALEUR_PG))
            {
                parameters.TryGetValue("APPT_VQTE_" + suffix, out var consultOnly);
                parameters.TryGetValue("APPT_UQTE_" + suffix, out var unit);
                AdditionalQuantities.Add(new()
                {
                    Index = index,
                    Label = label.VALEUR_PG,
                    VisualizationOnly = consultOnly?.VALEUR_PG == "1",
                    Unit = unit?.VALEUR_PG
                });
            }
        }
    }

    private async Task LoadUnits(IDalApports dal, IDictionary<string, ppargen> parameters)
    {
        // Units are looked up by exact code, so only these five codes are used among the loaded
        // APPT_UNIT_ entries.
        if (parameters.TryGetValue("APPT_UNIT_KILO", out var param))
        {
            KiloUnit = param.VALEUR_PG;
        }
        if (parameters.TryGetValue("APPT_UNIT_VOLUM", out param))
        {
            GrossVolumeUnit = param.VALEUR_PG;
        }
        if (parameters.TryGetValue("APPT_UNIT_VOLNT", out param))
        {
            NetVolumeUnit = param.VALEUR_PG;
        }
        if (parameters.TryGetValue("APPT_UNIT_REBEC", out param))
        {
            RebecheVolumeUnit = param.VALEUR_PG;
        }
        if (parameters.TryGetValue("APPT_UNIT_SURFC", out param))
        {
            SurfaceUnit = param.VALEUR_PG;
        }
    }
}
