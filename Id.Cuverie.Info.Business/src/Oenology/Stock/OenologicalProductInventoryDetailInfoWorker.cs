/*
 * Handles inventory detail lines for oenological products. Creating a line checks site access,
 * then copies the inventory date, input date and user from the inventory header with the same
 * inventory number. It then numbers the line after the existing lines of that inventory. Updates
 * run the same access check and header copy but keep the line number. Listing can be limited
 * through the ActiveProducts flag, which must be set on the worker before the query runs.
 */
using System.Linq.Expressions;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.OenologicalProduct;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Base.Exceptions;
using Id.Service.Base.Validation;

namespace Id.Cuverie.Info.Business.Oenology.Stock;

public class OenologicalProductInventoryDetailInfoWorker(IDalCuverie dal)
    : BasicCuverieDataWorker<OenologicalProductInventoryDetailInfo, invstkpo>(dal)
{
    /// <summary>
    /// When null, DoGetAll returns every line; otherwise only lines whose product lot has the
    /// matching active flag are returned.
    /// </summary>
    public bool? ActiveProducts { get; set; }

    protected override IAsyncValidator<OenologicalProductInventoryDetailInfo> GetDeletionValidator()
    {
        return new FuncAsyncValidator<OenologicalProductInventoryDetailInfo>(async (obj, result) =>
        {
            _ = new ConstraintConditionContext<OenologicalProductInventoryDetailInfo>
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "Le détail d'inventaire est utilisé dans {0}",
                ColumnName = nameof(invstkpo.NUMENR_XX)
            };
        });
    }

    protected override IAsyncValidator<OenologicalProductInventoryDetailInfo> GetValidator(UpdateContext updateContext)
        => new OenologicalProductInventoryDetailInfoValidator(dal.Dal);

    protected override async Task BeforeCreation(OenologicalProductInventoryDetailInfo newObject,
        CancellationToken cancellationToken = default)
    {
        // A null object returns at once, so no access check, header copy or line number happens.
        if (newObject is null) return;
        await CheckDataAccess(newObject, default);
        await CompleteObjects(newObject, default);
        FindOptions options = new();
        options.AddCriterion(Criteria.Equals(InvstkpoFields.NUMINV_PE, newObject.InventoryNumber));
        // The first row of this ordered query is taken as the current last line number. If the
        // inventory has no lines yet, the default value converts to 0 and the new line becomes
        // 0001.
        options.AddToOrderBy((InvstkpoFields.NUMLIG_IV, true));
        int lastInventoryNumber = Convert.ToInt32
        (
            await ManagerFactory.
            GetManager<IOenologicalProductInventoryManager>().
            GetQuery(dal.Dal, options).
            Select(x => x.NUMLIG_IV).
            FirstOrDefaultAsync(default)
        );
        ++lastInventoryNumber;
        // Formatted to four digits: a last line of "0007" converts to 7, is incremented to 8 and
        // is stored as "0008". Values above 9999 get more than four digits.
        newObject.LineNumber = lastInventoryNumber.ToString("0000");

    }

    protected override async Task BeforeUpdate(OenologicalProductInventoryDetailInfo newObject,
        UpdateContext updateContext, CancellationToken cancellationToken = default)
    {
        await CheckDataAccess(newObject, cancellationToken);
        await CompleteObjects(newObject, cancellationToken);
    }

    protected async Task CompleteObjects(OenologicalProductInventoryDetailInfo newObject,
        CancellationToken cancellationToken = default)
    {
        FindOptions options = new();
        options.AddCriterion(Criteria.Equals(InvstkpeFields.NUMINV_PE, newObject.InventoryNumber));
        var query = ManagerFactory.GetManager<IOenologicalProductInventoryHeaderManager>().GetQuery(dal.Dal, options);
        // Each FirstOrDefault below runs its own query against the header, reading the first
        // matching row.
        if (query is not null)
        {
            newObject.InventoryDate = MappingTools.MakeDateTime(
                query.Select(x => x.DATINV_PE).FirstOrDefault(),
                query.Select(x => x.HEUINV_PE).FirstOrDefault()
            )!.Value;

            // Unlike InventoryDate, the input date is kept nullable and may stay empty.
            newObject.InputDate = MappingTools.MakeDateTime(
                query.Select(x => x.DATINC_PE).FirstOrDefault(),
                query.Select(x => x.HEUINC_PE).FirstOrDefault()
            );

            newObject.User = await query.
                Select(x => x.CODUTR_PE).
                FirstOrDefaultAsync(default);
        }
    }

    protected override async Task CheckDataAccess(OenologicalProductInventoryDetailInfo data,
        CancellationToken cancellationToken = default)
    {
        // Site authorization is checked before the base access check.
        await new SiteRightsEvaluator(dal as IDalCuverie).CheckSiteAuthorized(data.Site);
        await base.CheckDataAccess(data, default);
    }

    protected override async Task<IList<invstkpo>> DoGetAll(
        IManager<invstkpo, uint> manager,
        FindOptions options,
        CancellationToken cancellationToken = default)
    {
        var query = manager.GetQuery(dal.Dal, options);
        if (ActiveProducts is not null)
        {
            var productQuery = ManagerFactory
                .GetManager<IOenologicalProductManager>()
                .GetQuery(dal.Dal);

            // The active flag is stored as text, so the boolean is converted to its string form
            // before comparing.
            productQuery = productQuery.Where(p =>
                p.LOTACT_PO.Equals(
                    MappingTools.BoolToString(ActiveProducts!.Value)
                )
            );
            // This inner join keeps an inventory line only where a product row matches on product
            // code, lot number and CODTIE_TI. If several product rows share that key, the line is
            // returned once for each.
            query = query.Join(productQuery,
                i => new { i.CODPRO_PR, i.NUMLOT_PO, i.CODTIE_TI },
                p => new { p.CODPRO_PR, p.NUMLOT_PO, p.CODTIE_TI },
                (i, p) => i);
        }

        return await query.ReadOnly().ToListAsync(cancellationToken).ConfigureAwait(false);
    }
}
