/*
 * Builds weighing line queries: ventilation rows, narrowed either by a weighing filter or by plain
 * find options, are joined to their palette line, their bill, the bill's harvester third and their
 * surface. CreateQueryable stacks one Where clause per filter criterion that is given.
 * JoinWeighings keeps only counted ventilations, runs the joins and wraps the result in an EfQuery
 * on the same dal. Both GetWeighings overloads go through JoinWeighings, so the counted-row rule
 * holds for each of them. Each method casts the dal to IEfDal, so it must be one.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing;

public partial class WeighingVentilationManager
{
    /// <summary>
    /// Ventilations of the year that match the filter: company, centers, harvesters, weighing
    /// dates of their bill, bill, batch and marc numbers, each when given.
    /// </summary>
    private IQueryable<pbpvent> CreateQueryable(ILanteNiaDal dal, WeighingFilter filter, bool withOrder)
    {
        var context = ((IEfDal)dal).Context;
        // No find options are passed, so the filter alone narrows the rows; the year test is the
        // only criterion always applied.
        var query = CreateObjectQuery(dal, null, withOrder).Where(x => x.ANNEEV_XX == filter.Year);
        // A null list makes the comparison null > 0, which is false, so a null list and an empty
        // list both skip this criterion.
        if (filter.Centers?.Count > 0)
        {
            query = query.Where(x => filter.Centers.Contains(x.CNTPES_XX));
        }
        if (filter.Harvesters?.Count > 0)
        {
            query = query.Where(x => filter.Harvesters.Contains(x.CODTIE_TI));
        }
        // The bill lookup is added only when a company or a date bound is given; the bill is
        // matched on year, center and number, and a null bound leaves that side open.
        if (!string.IsNullOrEmpty(filter.Company) || filter.FromDate.HasValue || filter.ToDate.HasValue)
        {
            // Weighing dates are stored as date text, compared as such.
            string? from = filter.FromDate.HasValue ? MappingTools.ToDateString(filter.FromDate) : null;
            string? to = filter.ToDate.HasValue ? MappingTools.ToDateString(filter.ToDate) : null;
            // An empty company becomes null so that the company == null test inside the query
            // stands for no company criterion.
            string? company = string.IsNullOrEmpty(filter.Company) ? null : filter.Company;
            query = query.Where(x => context.Set<pbpesee>().Any(b => b.ANNEEV_XX == x.ANNEEV_XX && b.CNTPES_XX == x.CNTPES_XX && b.NUMERO_BP == x.NUMERO_BP
                && (company == null || b.CODSOC_SO == company)
                && (from == null || string.Compare(b.DATPES_BP, from) >= 0)
                && (to == null || string.Compare(b.DATPES_BP, to) <= 0)));
        }
        // Bill, batch and marc numbers exist only on WeighingLineFilter; a plain WeighingFilter
        // skips these three tests.
        if (filter is WeighingLineFilter lineFilter)
        {
            if (!string.IsNullOrEmpty(lineFilter.BillNumber))
            {
                query = query.Where(x => x.NUMERO_BP == lineFilter.BillNumber);
            }
            if (!string.IsNullOrEmpty(lineFilter.BatchNumber))
            {
                query = query.Where(x => x.LOTPES_BP == lineFilter.BatchNumber);
            }
            if (!string.IsNullOrEmpty(lineFilter.MarcNumber))
            {
                query = query.Where(x => x.NOMARC_MA == lineFilter.MarcNumber);
            }
        }
        return query;
    }

    public IQuery<WeightLineData> GetWeighings(ILanteNiaDal dal, WeighingLineFilter filter)
    {
        // The filter path gives the palette and bill queries no find options and asks for no
        // order.
        return JoinWeighings(dal, CreateQueryable(dal, filter, false), null, null);
    }

    public IQuery<WeightLineData> GetWeighings(ILanteNiaDal dal, FindOptions? billOptions = null, FindOptions? paletteOptions = null,
        FindOptions? ventilationOptions = null)
    {
        // The options path passes the ventilation options to CreateObjectQuery and applies no year
        // test of its own.
        return JoinWeighings(dal, CreateObjectQuery(dal, ventilationOptions, false), billOptions, paletteOptions);
    }

    /// <summary>
    /// Each counted ventilation (TRCNSU_BP zero, bill number not starting with "C", as in the other
    /// queries of this class) with its palette line, its bill, the bill's harvester and the
    /// surface it was weighed for.
    /// </summary>
    private IQuery<WeightLineData> JoinWeighings(ILanteNiaDal dal, IQueryable<pbpvent> ventilations, FindOptions? billOptions, FindOptions? paletteOptions)
    {
        var context = ((IEfDal)dal).Context;
        // The palette line and bill joins are inner, so a ventilation without either is dropped;
        // the third and surface joins are left joins, so a missing one leaves that part empty. The
        // palette key includes TRCNSU_BP, which the first Where already pins to zero.
        var query = from vent in ventilations.Where(x => x.TRCNSU_BP == 0 && (x.NUMERO_BP.StartsWith("C") == false))
                    join line in new WeighingPaletteManager().CreateObjectQuery(dal, paletteOptions, false)
                        on new { vent.ANNEEV_XX, vent.CNTPES_XX, vent.NUMERO_BP, vent.IDTAPP_BP, vent.TRCNSU_BP }
                        equals new { line.ANNEEV_XX, line.CNTPES_XX, line.NUMERO_BP, line.IDTAPP_BP, line.TRCNSU_BP }
                    join bill in new WeighingBillManager().CreateObjectQuery(dal, billOptions, false)
                        on new { line.ANNEEV_XX, line.CNTPES_XX, line.NUMERO_BP } equals new { bill.ANNEEV_XX, bill.CNTPES_XX, bill.NUMERO_BP }
                    join third in context.Set<ptiersp>() on bill.LIVREU_XX equals third.CODTIE_TI into thirds
                    from third in thirds.DefaultIfEmpty()
                    join surface in context.Set<psurfac>()
                        on new { vent.ANNEEV_XX, vent.CODTIE_TI, vent.IDENTP_SU } equals new { surface.ANNEEV_XX, surface.CODTIE_TI, surface.IDENTP_SU } into surfaces
                    from surface in surfaces.DefaultIfEmpty()
                    select new WeightLineData
                    {
                        // Harvester.ThirdCode comes from the bill, not from the third, so it is
                        // filled even when the left join finds no third.
                        Ventilation = vent,
                        Palette = line,
                        Bill = bill,
                        Harvester = new ThirdDescription { ThirdCode = bill.LIVREU_XX, ThirdName = third.NOMTIE_TI, Title = third.CIVILE_XX },
                        Surface = surface
                    };
        return new EfQuery<WeightLineData>((IEfDal)dal, query);
    }
}
