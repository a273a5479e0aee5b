/*
 * Loads weighing bills from the DAL through the manager factory and maps them to WeighingBillInfo.
 * GetByCode turns a WeighingBillKey into three equality criteria and goes through GetAll, so both
 * read paths honour the two flags set on the instance beforehand. With WithDetails, GetPalettes
 * runs two more queries per bill and nests each ventilation under its palette.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;

namespace CalreRex.Info.Business.Harvest.Weighing;

/// <summary>
/// Business key of a weighing bill: year, center and bill number.
/// </summary>
public record WeighingBillKey(string Year, string Center, string Number);

/// <summary>
/// Reads weighing bills; with WithDetails each bill gets its palettes and their ventilations,
/// and WithDeletedLines keeps the palettes and ventilations carrying a deletion trace.
/// </summary>
public class WeighingBillWorker(IDalApports dal)
{
    /// <summary>
    /// Read on every GetAll call, so set it before calling GetAll or GetByCode.
    /// </summary>
    public bool WithDetails { get; set; }

    /// <summary>
    /// Only acts inside GetPalettes, so it has no effect unless WithDetails is set.
    /// </summary>
    public bool WithDeletedLines { get; set; }

    public async Task<IList<WeighingBillInfo>> GetAll(FindOptions options)
    {
        var bills = await ManagerFactory.GetManager<IWeighingBillManager>().GetQuery(dal.Dal, options).ReadOnly().ToListAsync();
        var result = MapperFacade.MapList<pbpesee, WeighingBillInfo>(bills);
        if (WithDetails)
        {
            // result[i] is paired with bills[i] by index, so this relies on MapList keeping the
            // count and order of the bills.
            for (var i = 0; i < bills.Count; i++)
            {
                result[i].Palettes = await GetPalettes(bills[i]);
            }
        }
        return result;
    }

    public async Task<WeighingBillInfo> GetByCode(WeighingBillKey key)
    {
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals(PbpeseeFields.ANNEEV_XX, key.Year));
        options.AddCriterion(Criteria.Equals(PbpeseeFields.CNTPES_XX, key.Center));
        options.AddCriterion(Criteria.Equals(PbpeseeFields.NUMERO_BP, key.Number));
        // FirstOrDefault keeps the first bill found; an empty result throws DataNotFoundException
        // rather than returning null.
        return (await GetAll(options)).FirstOrDefault() ?? throw new DataNotFoundException();
    }

    private async Task<IList<WeighingPaletteInfo>> GetPalettes(pbpesee bill)
    {
        var paletteOptions = new FindOptions();
        paletteOptions.AddCriterion(Criteria.Equals(PbprappFields.ANNEEV_XX, bill.ANNEEV_XX));
        paletteOptions.AddCriterion(Criteria.Equals(PbprappFields.CNTPES_XX, bill.CNTPES_XX));
        paletteOptions.AddCriterion(Criteria.Equals(PbprappFields.NUMERO_BP, bill.NUMERO_BP));
        var ventilationOptions = new FindOptions();
        ventilationOptions.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, bill.ANNEEV_XX));
        ventilationOptions.AddCriterion(Criteria.Equals(PbpventFields.CNTPES_XX, bill.CNTPES_XX));
        ventilationOptions.AddCriterion(Criteria.Equals(PbpventFields.NUMERO_BP, bill.NUMERO_BP));
        // Without the flag, both queries keep only rows whose TRCNSU_BP equals 0.
        if (!WithDeletedLines)
        {
            paletteOptions.AddCriterion(Criteria.Equals(PbprappFields.TRCNSU_BP, 0));
            ventilationOptions.AddCriterion(Criteria.Equals(PbpventFields.TRCNSU_BP, 0));
        }
        var palettes = await ManagerFactory.GetManager<IWeighingPaletteManager>().GetAllAsync(dal.Dal, paletteOptions);
        var ventilations = await ManagerFactory.GetManager<IWeighingVentilationManager>().GetAllAsync(dal.Dal, ventilationOptions);

        var result = new List<WeighingPaletteInfo>();
        foreach (var palette in palettes.OrderBy(x => x.NUMLIG_BP))
        {
            var info = MapperFacade.Map<pbprapp, WeighingPaletteInfo>(palette);
            // A ventilation line is stored as one row per part (lessor or sharecropper): rows of
            // the same line number make one ventilation.
            info.Ventilations = new List<WeighingVentilationInfo>();
            // A ventilation belongs to a palette only when both IDTAPP_BP and TRCNSU_BP match.
            // When deleted lines are loaded, a palette therefore gets only ventilations with its
            // own trace. Ordering before GroupBy yields the groups in ascending NUMLIG_BP.
            foreach (var line in ventilations.Where(x => x.IDTAPP_BP == palette.IDTAPP_BP && x.TRCNSU_BP == palette.TRCNSU_BP)
                         .OrderBy(x => x.NUMLIG_BP).GroupBy(x => x.NUMLIG_BP))
            {
                var parts = MapperFacade.MapList<pbpvent, WeighingVentilationInfo>(line.ToList());
                var ventilation = parts[0];
                ventilation.LessorPart = parts.Select(x => x.LessorPart).FirstOrDefault(x => x != null);
                ventilation.SharecropperPart = parts.Select(x => x.SharecropperPart).FirstOrDefault(x => x != null);
                info.Ventilations.Add(ventilation);
            }
            result.Add(info);
        }
        return result;
    }
}
