/*
 * Computes aggregated stock states from stock movement rows and loads the lines of a single
 * movement piece. CreateStateQuery composes one Entity Framework query that joins filtered
 * movement headers from CreateMvtentQuery with models, model types, filtered details from
 * CreateMvtdetQuery, movement codes, articles, families and stages, and projects each joined row
 * into a flat StockStateData. ComputeState runs that query once, then folds the rows in memory
 * into StockState buckets chosen by GetState and adds each row's quantity to a bucket total
 * through DispatchQuantity. Each query builder casts the incoming dal to IEfDal to reach its EF
 * context.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks;

/// <summary>
/// Entity manager for pmvtdet rows keyed by a uint, adding stock-state aggregation and piece-line
/// lookup.
/// </summary>
public class MovementManager : AbstractManager<pmvtdet, uint>, IMovementManager
{
    /// <summary>
    /// All matching rows are loaded in one round trip and grouped in memory; buckets keep the order
    /// in which their first row arrives from the query, and each row's detail identifier is
    /// recorded even when DispatchQuantity adds nothing for its codes.
    /// </summary>
    public async Task<IList<StockState>> ComputeState(ILanteNiaDal dal, StockOptions options)
    {
        var state = new List<StockState>();
        var query = CreateStateQuery(dal, options);
        var lines = await query.ToListAsync();
        foreach(var line in lines)
        {
            // Returns the existing bucket for this row's key, or a fresh one already appended to
            // state.
            var elem = GetState(state, line, options);
            DispatchQuantity(elem, line);
            elem.IdtsMovements.Add(line.DetailIdentifier);
        }
        return state;
    }
    
    /// <summary>
    /// Sends a row's quantity to one total: function "BSI" always adds to InitialQuantity whatever
    /// its IoType, "WRT" splits into warrant input or output by IoType, and any other function
    /// splits by IoType and RealPlannedType. For example, function "MVT", IoType "S",
    /// RealPlannedType "P" and quantity 4 adds 4 to PlannedQuantity.OutputQuantity. Combinations
    /// matching no branch leave every total unchanged.
    /// </summary>
    private void DispatchQuantity(StockState state, StockStateData data)
    {
        var value = data.Quantity;
        if (data.Function.Equals("BSI"))
        {
            state.InitialQuantity += value;
        }
        else if(data.Function.Equals("WRT"))
        {
            if (data.IoType.Equals("E"))
            {
                state.Warrants.InputQuantity += value;
            }
            else if(data.IoType.Equals("S"))
            {
                state.Warrants.OutputQuantity += value;
            }       
        }
        else
        {
            if(data.IoType.Equals("E") && data.RealPlannedType.Equals("P"))
            {
                state.PlannedQuantity.InputQuantity += value;
            }
            else if(data.IoType.Equals("S") && data.RealPlannedType.Equals("P"))
            {
                state.PlannedQuantity.OutputQuantity += value;
            }
            else if(data.IoType.Equals("E") && data.RealPlannedType.Equals("R"))
            {
                state.RealQuantity.InputQuantity += value;
            }
            else if(data.IoType.Equals("S") && data.RealPlannedType.Equals("R"))
            {
                state.RealQuantity.OutputQuantity += value;
            }
        }
    }

    /// <summary>
    /// Dimensions not selected in Breaks are set to null, so rows that differ only on them share
    /// one bucket; unit is always part of the key. With Breaks set to Article only, rows (A1,
    /// deposit D1, KG) and (A1, D2, KG) merge into one bucket with a null Deposit, while (A1, D1,
    /// L) gets its own. The static string.Equals treats two nulls as equal. The search is linear
    /// over the list, so cost grows with rows times buckets.
    /// </summary>
    private StockState GetState(List<StockState> state, StockStateData row, StockOptions options)
    {
        var breaks = options.Breaks;
        var article = breaks.HasFlag(StockBreak.Article) ? row.Article : null;
        var deposit = breaks.HasFlag(StockBreak.Deposit) ? row.Deposit : null;
        var harvester = breaks.HasFlag(StockBreak.Harvester) ? row.Harvester : null;
        var location = breaks.HasFlag(StockBreak.Location) ? row.Location : null;
        var batch = breaks.HasFlag(StockBreak.Batch) ? row.Batch : null;
        var year = breaks.HasFlag(StockBreak.Year) ? row.Year : null;
        var elem = state.Find(x => 
            string.Equals(x.Deposit, deposit) && 
            string.Equals(x.Location, location) && 
            string.Equals(x.Harvester, harvester) && 
            string.Equals(x.Article, article) && 
            string.Equals(x.Year, year) && 
            string.Equals(x.Batch, batch) && 
            string.Equals(x.Unit, row.Unit));
        if (elem == null)
        {
            // Quantities start at zero and the collections are created here so that
            // DispatchQuantity and ComputeState can add to them without null checks.
            // ArticleInformations comes from the first row of the bucket and is set only when
            // articles are a break.
            elem = new StockState
            {
                Type = options.Filters.Type,
                Deposit = deposit,
                Location = location,
                Harvester = harvester,
                Article = article,
                ArticleInformations = (breaks.HasFlag(StockBreak.Article) ? row.ArticleInformations : null),
                Year = year,
                Unit = row.Unit,
                Batch = batch,
                InitialQuantity = 0,
                PlannedQuantity = new StockQuantity(),
                RealQuantity = new StockQuantity(),
                Warrants = new StockQuantity(),
                IdtsMovements = new List<string>()
            };
            state.Add(elem);
        }
        return elem;
    }
    
    /// <summary>
    /// Every join is an inner join, so a detail with no matching header, model, model type,
    /// movement code, article, family or stage is left out of the state. The query is only composed
    /// here and runs when ComputeState calls ToListAsync.
    /// </summary>
    private IQueryable<StockStateData> CreateStateQuery(ILanteNiaDal dal, StockOptions options)
    {
        var context = ((IEfDal)dal).Context;
        var mvtentQuery = CreateMvtentQuery(dal, options);
        var mvtdetQuery = CreateMvtdetQuery(dal, options);
        // Models are not filtered; the headers alone narrow the join.
        var modstkQuery = context.Set<pmodstk>();
        var headerModels = 
            from h in mvtentQuery
            join m in modstkQuery on h.CODMOD_MS equals m.CODMOD_MS
            select new { Header = h, Model = m };
        var withTypes = 
            from x in headerModels
            join t in context.Set<ptypmos>() on x.Model.CODTYP_TM equals t.CODTYP_TM
            select new { Header = x.Header, Model = x.Model, ModelType = t };
        var withDetails = 
            from x in withTypes
            join d in mvtdetQuery on x.Header.IDTMVT_ME equals d.IDTMVT_ME
            select new 
            {  
                Header = x.Header, 
                Model = x.Model, 
                ModelType = x.ModelType, 
                Detail = d 
            };
        var withCodes = 
            from x in withDetails
            join c in context.Set<pcodmvt>() on x.Detail.CODCMV_CM equals c.CODCMV_CM
            select new 
            { 
                Header = x.Header, 
                Model = x.Model, 
                ModelType = x.ModelType, 
                Detail = x.Detail, 
                MovementCode = c 
            };
        var withArticles = 
            from x in withCodes
            join a in context.Set<particl>() on x.Detail.CODART_AR equals a.CODART_AR
            select new 
            { 
                Header = x.Header, 
                Model = x.Model, 
                ModelType = x.ModelType, 
                Detail = x.Detail, 
                MovementCode = x.MovementCode, 
                Article = a 
            };
        var withFamilies = 
            from x in withArticles
            join f in context.Set<pfamart>() on x.Article.CODFAR_FA equals f.CODFAR_FA
            select new 
            {
                Header = x.Header, 
                Model = x.Model, 
                ModelType = x.ModelType, 
                Detail = x.Detail, 
                MovementCode = x.MovementCode, 
                Article = x.Article, 
                ArticleFamily = f 
            };
        var withStages = 
            from x in withFamilies
            join s in context.Set<pstdstk>() on x.Article.CODSTD_SD equals s.CODSTD_SD
            select new 
            {
                Header = x.Header, 
                Model = x.Model, 
                ModelType = x.ModelType, 
                Detail = x.Detail, 
                MovementCode = x.MovementCode, 
                Article = x.Article, 
                ArticleFamily = x.ArticleFamily, 
                Stage = s
            };
        // Unit comes from the article rather than the detail, and the quantity is converted to
        // decimal so the totals are summed as decimals.
        var q = withStages.Select(x => new StockStateData
        {
            Company = x.Header.CODSOC_SO,
            Deposit = x.Detail.CODCEN_CN,
            Location = x.Detail.CODEMP_EM,
            Harvester = x.Detail.CODTIE_TI,
            Article = x.Detail.CODART_AR,
            Batch = x.Detail.CODLOT_LS,
            Unit = x.Article.CODUNI_UF,
            Year = x.Detail.ANNEEV_MD,
            ArticleInformations = new StockArticleData
            {
                Code = x.Detail.CODART_AR,
                Label = x.Article.LIBART_AR,
                Family = x.Article.CODFAR_FA,
                FamilyLabel = x.ArticleFamily.LIBFAR_FA,
                Stage = x.Article.CODSTD_SD,
                StageLabel = x.Stage.LIBSTD_SD,
                Nature = x.Stage.NATURE_SD
            },
            Function = x.ModelType.FCTSTK_TM,
            IoType = x.MovementCode.TYPEES_CM,
            RealPlannedType = x.MovementCode.TYPPRE_CM,
            Quantity = (decimal)x.Detail.QUANTI_MD,
            DetailIdentifier = x.Detail.IDTDET_MD
        });
        return q;
    }
    
    /// <summary>
    /// Each filter is added only when its value is present, so a null or empty string or list
    /// places no restriction on that dimension.
    /// </summary>
    private IQueryable<pmvtdet> CreateMvtdetQuery(ILanteNiaDal dal, StockOptions options)
    {
        IQueryable<pmvtdet> q = ((IEfDal)dal).Context.Set<pmvtdet>();
        if (!string.IsNullOrEmpty(options.Filters.Deposit))
        {
            q = q.Where(x => x.CODCEN_CN.Equals(options.Filters.Deposit));
        }
        if(options.Filters.Batches != null && options.Filters.Batches.Count > 0)
        {
            q = q.Where(x => options.Filters.Batches.Contains(x.CODLOT_LS));
        }
        // Location restriction applies only to physical stock and is ignored for duty stock.
        if (options.Filters.Type == StockType.Physical && 
            options.Filters.Locations != null && 
            options.Filters.Locations.Count > 0)
        {
            q = q.Where(x => options.Filters.Locations.Contains(x.CODEMP_EM));
        }
        // For duty stock the include and exclude harvester lists can both apply; a harvester in
        // both lists is dropped.
        if (options.Filters.Type == StockType.Duty)
        {
            if(options.Filters.Harvesters != null && options.Filters.Harvesters.Count > 0)
            {
                q = q.Where(x => options.Filters.Harvesters.Contains(x.CODTIE_TI));
            }
            if (options.Filters.ExcludedHarvesters != null && options.Filters.ExcludedHarvesters.Count > 0)
            {
                q = q.Where(x => !options.Filters.ExcludedHarvesters.Contains(x.CODTIE_TI));                
            }
        }
        if(options.Filters.Articles != null && options.Filters.Articles.Count > 0)
        {
            q = q.Where(x => options.Filters.Articles.Contains(x.CODART_AR));
        }
        // Years are compared as strings and both bounds are inclusive, so MinimumYear "2020" and
        // MaximumYear "2024" keep "2023"; this relies on the year values ordering correctly as
        // text.
        if (!string.IsNullOrEmpty(options.Filters.MinimumYear))
        { 
            q = q.Where(x => x.ANNEEV_MD.CompareTo(options.Filters.MinimumYear) >= 0);
        }
        if (!string.IsNullOrEmpty(options.Filters.MaximumYear))
        {
            q = q.Where(x => x.ANNEEV_MD.CompareTo(options.Filters.MaximumYear) <= 0);
        }
        return q;
    }

    /// <summary>
    /// Headers are always restricted to the requested company and to one stock type: "PHY" for
    /// physical, "DRT" for any other type.
    /// </summary>
    private IQueryable<pmvtent> CreateMvtentQuery(ILanteNiaDal dal, StockOptions options)
    {
        var q = ((IEfDal)dal).Context
            .Set<pmvtent>()
            .Where(x => x.CODSOC_SO.Equals(options.Filters.Company));
        if(options.Filters.Type == StockType.Physical)
        {
            q = q.Where(x => x.TYPSTK_ME.Equals("PHY"));
        }
        else
        {
            q = q.Where(x => x.TYPSTK_ME.Equals("DRT"));
        }
        // Start and end dates are inclusive bounds on the movement date, converted with ToDateOnly
        // before comparing.
        if (options.Filters.StartDate != null)
        {
            q = q.Where(x => x.DATMVT_ME.CompareTo(options.Filters.StartDate.Value.ToDateOnly()) >= 0);
        }
        if (options.Filters.EndDate != null)
        {
            q = q.Where(x => x.DATMVT_ME.CompareTo(options.Filters.EndDate.Value.ToDateOnly()) <= 0);
        }
        // Excluding a header by its movement identifier also drops all its details, since details
        // are joined on that identifier.
        if (options.Filters.IgnoredPieces != null && options.Filters.IgnoredPieces.Count > 0)
        {
            q = q.Where(x => !options.Filters.IgnoredPieces.Contains(x.IDTMVT_ME));
        }
        return q;
    }

    /// <summary>
    /// Flat, init-only shape of one joined row, read only by GetState and DispatchQuantity; Company
    /// is filled but takes no part in grouping.
    /// </summary>
    class StockStateData
    {
        public string Company { get; init; }
        public string Deposit { get; init; }
        public string Location { get; init; }
        public string Harvester { get; init; }
        public string Article { get; init; }
        public string Batch { get; init; }
        public string Unit { get; init; }
        public string Year { get; init; }
        public StockArticleData ArticleInformations { get; init; }
        public string Function { get; init; }
        public string IoType { get; init; }
        public string RealPlannedType { get; init; }
        public decimal Quantity { get; init; }
        public string DetailIdentifier { get; init; }
    }

    /// <summary>
    /// A null entity yields key 0.
    /// </summary>
    public override uint GetKey(pmvtdet? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
    
    /// <summary>
    /// Loads every detail line of the piece whose movement identifier equals idt, paired with its
    /// movement code. The join is an inner join, so a line whose code has no pcodmvt row is
    /// omitted, and an unknown identifier gives an empty list.
    /// </summary>
    public async Task<IList<MovementLine>> GetPieceLines(ILanteNiaDal dal, string idt)
    {
        var q = await 
            (from mvt in ((IEfDal)dal).Context.Set<pmvtdet>() 
                join cmv in ((IEfDal)dal).Context.Set<pcodmvt>() on mvt.CODCMV_CM equals cmv.CODCMV_CM
                where mvt.IDTMVT_ME.Equals(idt)
                select new { mvt, cmv })
                .ToListAsync();
        var lines = new List<MovementLine>();
        foreach (var x in q)
        {
            lines.Add(new MovementLine()
            {
                Ligne = x.mvt,
                CodeMouvement = x.cmv
            });
        }
        return lines;
    }
}
