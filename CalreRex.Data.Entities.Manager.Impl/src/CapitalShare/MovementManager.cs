using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.CapitalShare;

public partial class MovementManager : AbstractManager<pmcsdet, uint>, IMovementManager
{
    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pmcsdet? obj)
    {
        // A null movement yields key 0 rather than throwing.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="IMovementManager.ComputeState"/>
    public async Task<IList<CapitalShareState>> ComputeState(ILanteNiaDal dal, CapitalStateOptions options)
    {
        // One state per (product, third) pair; rows for the same pair accumulate into the same
        // entry.
        IList<CapitalShareState> StatesList = [];

        List<(pmcsent Bill, pmodcso? Model, ptypmcs? Type, pmcsdet Movement, ptiersp? Third, pprocso? Product, pcmvcso? Change)> list = await JoinData(dal, options);

        foreach (var row in list)
        {
            // Linear lookup per row, so cost grows with rows times distinct pairs.
            CapitalShareState? state = StatesList.FirstOrDefault(x => x.Product.CODPCS_PC.Equals(row.Bill.CODPCS_PC) && x.Third.Equals(row.Movement.CODTIE_TI));

            if (state is null)
            {
                // With no product row the unit type is empty; an unknown management type also maps
                // to empty.
                string? uniteType = row.Product is not null ? this.GetTypeUnit(row.Product.TYPGST_PC) : "";

                state = new CapitalShareState
                {
                    Company = row.Bill.CODSOC_SO,
                    Product = row.Product,
                    Third = row.Movement.CODTIE_TI,
                    Type = uniteType == "MNT" ? CapitalShareType.Amount : CapitalShareType.Share,
                };

                StatesList.Add(state);
            }

            // The converted amount is kept apart from the tracked movement, which stays as read.
            // Example: amount 100 with rate 1.5 becomes 150.
            decimal amount = row.Change is not null ? row.Movement.MOUMVT_MV * row.Change.TAUCHG_CH : row.Movement.MOUMVT_MV;
            // Bills signed "S" reverse the amount, e.g. 150 becomes -150 before it is added.
            if (row.Bill.SIGBIL_ME.Equals("S"))
            {
                amount *= -1;
            }

            // ">" adds to the real output (decrease) and "<" to the real input (increase); any
            // other category sign is skipped and adds to neither.
            if (row.Bill.SIGCAT_ME.Equals(">"))
            {
                state.RealAmount.Output += amount;
            }
            else if (row.Bill.SIGCAT_ME.Equals("<"))
            {
                state.RealAmount.Input += amount;
            }
        }

        // Runs only after every row is grouped, so it sees the complete list of states.
        await this.CountIntermediaires(dal, StatesList);

        return StatesList;
    }

    private IQueryable<pmcsdet> CreateMcsdetQuery(ILanteNiaDal dal, CapitalStateOptions options)
    {
        IQueryable<pmcsdet> q = ((IEfDal)dal).Context.Set<pmcsdet>();

        // A null or empty third list applies no filter, so all thirds are included.
        if (options.Filters.Third?.Count > 0)
        {
            q = q.Where(x => options.Filters.Third!.Contains(x.CODTIE_TI));
        }

        return q;
    }

    private IQueryable<pmcsent> CreateMcsentQuery(ILanteNiaDal dal, CapitalStateOptions options)
    {
        // Company is always filtered; products, date bounds and validity are optional.
        IQueryable<pmcsent> q = ((IEfDal)dal).Context.Set<pmcsent>().Where(x => x.CODSOC_SO.Equals(options.Filters.Company));

        if (options.Filters.Products?.Count > 0)
        {
            q = q.Where(x => options.Filters.Products.Contains(x.CODPCS_PC));
        }

        if (options.Filters.StartDate.HasValue)
        {
            // Both date bounds are inclusive, compared as dates without time.
            q = q.Where(x => x.DATMCS_ME.CompareTo(options.Filters.StartDate.Value.ToDateOnly()) >= 0);
        }

        if (options.Filters.EndDate.HasValue)
        {
            q = q.Where(x => x.DATMCS_ME.CompareTo(options.Filters.EndDate.Value.ToDateOnly()) <= 0);
        }

        if(options.Filters.ValidOnly)
        {
            q = q.Where(x => x.VALIDE_ME == true);
        }

        return q;
    }

    private IQueryable<pprocso> CreateProductsQuery(ILanteNiaDal dal, CapitalStateOptions options)
    {
        IQueryable<pprocso> q = ((IEfDal)dal).Context.Set<pprocso>();

        // Share keeps every product not managed in "MNT", Amount keeps only "MNT"; any other type
        // leaves products unfiltered.
        switch (options.Filters.Type)
        {
            case CapitalShareType.Share:
                q = q.Where(p => !p.TYPGST_PC.Equals("MNT"));
                break;

            case CapitalShareType.Amount:
                q = q.Where(p => p.TYPGST_PC.Equals("MNT"));
                break;

            default:
                break;
        }

        return q;
    }

    /// <summary>
    /// Calcul du libellé de l'option "Parts entières" ou "Montant affecté" à imprimer en fonction du type de gestion du produit parent de l'opération
    /// </summary>
    /// <param name="manageType">Le type de gestion du produit</param>
    private string GetTypeUnit(string manageType)
    {
        // Codes not listed below fall through and return the empty string.
        string result = "";

        switch (manageType)
        {
            case "MNT":
                result = "MNT";
                break;

            case "SUR":
            case "PRF":
            case "PRS":
                result = "PAR";
                break;

            case "":
                result = "";
                break;
        }

        return result;
    }
}
