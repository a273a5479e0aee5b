/*
 * Serves inventory detail lines through the generic data worker and adds site-based access rules.
 * Deleting a line first finds its inventory header by number, then requires the header's site to
 * be authorized. When site rights are restricted, listing all lines first collects the numbers of
 * headers whose site is set and allowed, then limits the detail query to those numbers before
 * handing it to the base listing.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Inventory;
using Id.Cuverie.Model;
using BriroDor.Query.Criteria;
using Id.Common.Query;
using BriroDor.Base;
using Id.Common.Query.Criteria;
using BriroDor.Query;
using Id.Common.Validation;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Inventory
{
    public class InventoryDetailWorker : BasicCuverieDataWorker<InventoryDetailInfo, invcuvd>
    {
        public InventoryDetailWorker(IDalCuverie dal) : base(dal)
        {
        }

        protected override IAsyncValidator<InventoryDetailInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<InventoryDetailInfo>(async (obj, result) =>
            {
                var context = new ConstraintConditionContext<InventoryDetailInfo> { Result = result, TestedObject = obj, BaseMessage = "Le détail d'inventaire est utilisé dans {0}", ColumnName = "Id" };

                // The detail line is linked to its header only by inventory number, and the site
                // to check is held on the header.
                var inventoryHeader = await ManagerFactory.GetManager<IInventoryHeaderManager>().GetByCode(dal.Dal, new InventoryHeaderPk { Number = obj.InventoryNumber }).GetObjectAsync();
                if (inventoryHeader == null)
                {
                    result.AddFailure(new ValidationFailure("Numero", obj.InventoryNumber, "L'entête n'existe pas"));
                    // Without a header there is no site to check, so validation stops after
                    // recording this failure.
                    return;
                }

                await Validation.CheckAsync(result, new SiteAuthorizedCondition(this.dal as IDalCuverie), "Site", inventoryHeader.CODSIT_SE, "Le site est interdit");
            });
        }

        protected override IAsyncValidator<InventoryDetailInfo> GetValidator(UpdateContext updateContext)
        {
            return new InventoryDetailInfoValidator(dal.Dal);
        }

        protected override async Task<IList<invcuvd>> DoGetAll(IManager<invcuvd, uint> manager, Id.Common.Query.FindOptions options, CancellationToken cancellationToken = default)
        {
            var ev = new SiteRightsEvaluator(dal as IDalCuverie);
            if (await ev.HasRestriction())
            {
                // A separate options object is built for the header query so the caller's detail
                // criteria do not reach it.
                var headerOptions=new Id.Common.Query.FindOptions();
                headerOptions.AddCriterion(new Id.Common.Query.Criteria.RawCriterion($"{InvcuveFields.CODSIT_SE} != null"));
                await ev.AddSitesFilter(headerOptions, InvcuveFields.CODSIT_SE);
                var authInventories=await ManagerFactory.GetManager<IInventoryHeaderManager>().GetQuery(dal.Dal,headerOptions).Select(t=>t.NUMINV_IE).ToListAsync();
                // No authorized header means no visible line, so an empty list is returned without
                // querying details at all.
                if(authInventories.Count==0)
                    return new List<invcuvd>();
                // This adds the criterion to the options object passed in by the caller before it
                // reaches the base listing.
                options.AddCriterion(Criteria.In(InvcuvdFields.NUMINV_IE, authInventories));
            }

            return await base.DoGetAll(manager, options, cancellationToken);
        }
    }
}
