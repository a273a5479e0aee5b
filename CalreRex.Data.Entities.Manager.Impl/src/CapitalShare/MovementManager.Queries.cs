using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.CapitalShare;

public partial class MovementManager
{
    /// <summary>
    /// Each movement of the filtered bills with its bill, the bill's model and type, its third,
    /// the bill's product (of the asked share type) and the bill's change rate when there is one,
    /// in the asked order: by third then product, or by product then third.
    /// </summary>
    private async Task<List<(pmcsent Bill, pmodcso? Model, ptypmcs? Type, pmcsdet Movement, ptiersp? Third, pprocso? Product, pcmvcso? Change)>> JoinData(ILanteNiaDal dal, CapitalStateOptions options)
    {
        var context = ((IEfDal)dal).Context;
        var query = from bill in CreateMcsentQuery(dal, options)
                    join movement in CreateMcsdetQuery(dal, options) on bill.IDTMCS_ME equals movement.IDTMCS_ME
                    join product in CreateProductsQuery(dal, options) on bill.CODPCS_PC equals product.CODPCS_PC
                    join model in context.Set<pmodcso>() on bill.CODMOD_MC equals model.CODMOD_MC into models
                    from model in models.DefaultIfEmpty()
                    join type in context.Set<ptypmcs>() on bill.CODTYP_TM equals type.CODTYP_TM into types
                    from type in types.DefaultIfEmpty()
                    join third in context.Set<ptiersp>() on movement.CODTIE_TI equals third.CODTIE_TI into thirds
                    from third in thirds.DefaultIfEmpty()
                    join change in context.Set<pcmvcso>() on bill.IDTMCS_ME equals change.IDTMCS_ME into changes
                    from change in changes.DefaultIfEmpty()
                    select new { bill, model, type, movement, third, product, change };

        var ordered = options.Order == CapitalStateOrder.ProductThird
            ? query.OrderBy(x => x.bill.CODPCS_PC).ThenBy(x => x.movement.CODTIE_TI)
            : query.OrderBy(x => x.movement.CODTIE_TI).ThenBy(x => x.bill.CODPCS_PC);

        var rows = await ordered.ThenBy(x => x.bill.DATMCS_ME).ThenBy(x => x.movement.IDTMCD_MD).ToListAsync();
        return rows.Select(x => (x.bill, (pmodcso?)x.model, (ptypmcs?)x.type, x.movement, (ptiersp?)x.third, (pprocso?)x.product, (pcmvcso?)x.change)).ToList();
    }

    /// <summary>
    /// Gives each state the identifiers of its third's movements on the bills of its company and
    /// product.
    /// </summary>
    private async Task CountIntermediaires(ILanteNiaDal dal, IList<CapitalShareState> states)
    {
        var context = ((IEfDal)dal).Context;
        foreach (var state in states)
        {
            state.IdtsMovements = await (from movement in context.Set<pmcsdet>()
                                         join bill in context.Set<pmcsent>() on movement.IDTMCS_ME equals bill.IDTMCS_ME
                                         where movement.CODTIE_TI == state.Third && bill.CODSOC_SO == state.Company
                                            && bill.CODPCS_PC == state.Product.CODPCS_PC
                                         orderby movement.IDTMCD_MD
                                         select movement.IDTMCD_MD).ToListAsync();
        }
    }
}
