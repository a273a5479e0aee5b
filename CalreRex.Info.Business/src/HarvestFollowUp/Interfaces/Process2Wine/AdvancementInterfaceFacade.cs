/*
 * Forwards harvest-advancement and parcel-status changes to a remote field API, but only when a
 * tenant parameter turns this interface on. Each event method turns its record into a
 * year-and-parcel identifier and passes a delegate to DoAction. DoAction queues that delegate on
 * the background queue with a cloned tenant. The queued work opens its own data wrapper and
 * transaction, builds an AdvancementInterfaceHandler, and commits after the delegate finishes.
 * Transfer does not queue anything: it runs on the caller's own data access and resends each
 * matching advancement row in turn.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Parameters;
using Id.Common.Mapping;
using BriroDor.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.WebApiCore.Hosting;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine
{
    public class AdvancementInterfaceFacade
    {
        /// <summary>
        /// Request-level data access. It supplies the tenant and is used directly by Transfer, but
        /// queued work never uses it; queued work opens its own.
        /// </summary>
        private readonly IDalApports dal;
        /// <summary>
        /// Background queue that runs DoAction's delegates after the triggering call has already
        /// returned.
        /// </summary>
        private readonly QueuedHostedService queueService;

        public AdvancementInterfaceFacade(IDalApports dal, QueuedHostedService queueService)
        {
            this.dal = dal;
            this.queueService = queueService;
        }

        /// <summary>
        /// Reads the per-tenant switch. Every public method checks it first and returns without
        /// queuing or sending when it is off.
        /// </summary>
        private async Task<bool> IsInterfaceActive()
        {
            var parameters = ParametersHandler.GetInstance(dal.Tenant);
            return await parameters.WithP2wAdvancementInterface();
        }
        
        /// <summary>
        /// Ajout d'un avancement de récolte
        /// </summary>
        public async Task OnAddedAdvancement(AdvancementInfo advancement)
        { 
            if (!await IsInterfaceActive()) { return; }
            // A parcel is keyed by year plus surface identifier, the same key the handler uses to
            // look up the transfer row and the parcel status.
            ParcelIdentifier identifier = new ParcelIdentifier(advancement.Year, advancement.VinitecaSurfaceIdentifier);
            this.DoAction(async (handler) =>
            {
                await handler.SendParcelAdvancement(identifier);
            });
        }

        /// <summary>
        /// Modification d'un avancement de récolte et si la parcelle a changée, on met à jour l'ancienne parcelle
        /// Transfert vers p2w si activé
        /// </summary>
        public async Task OnUpdatedAdvancement(AdvancementInfo advancement, AdvancementInfo previous)
        {
            if (!await IsInterfaceActive()) { return; }
            ParcelIdentifier identifier = new ParcelIdentifier(advancement.Year, advancement.VinitecaSurfaceIdentifier);

            this.DoAction(async (handler) =>
            {
                await handler.SendParcelAdvancement(identifier);
            });

            // When the update moved the advancement to another parcel, the old parcel is refreshed
            // too, so both parcels get recalculated. The two refreshes are queued as separate work
            // items, each with its own transaction.
            if (previous.VinitecaSurfaceIdentifier != advancement.VinitecaSurfaceIdentifier)
            {
                ParcelIdentifier previousIdentifier = new ParcelIdentifier(previous.Year, previous.VinitecaSurfaceIdentifier);
                this.DoAction(async (handler) =>
                {
                    await handler.SendParcelAdvancement(previousIdentifier);
                });
            }
        }

        /// <summary>
        /// Suppression d'un avancement de récolte
        /// Transfert vers p2w si activé
        /// </summary>
        public async Task OnDeletedAdvancement(AdvancementInfo advancement)
        {
            if (!await IsInterfaceActive()) { return; }
            // A deletion queues the same parcel refresh as an addition. The handler reads the
            // status from the stored parcel status table, not from the advancement record passed
            // here.
            ParcelIdentifier identifier = new ParcelIdentifier(advancement.Year, advancement.VinitecaSurfaceIdentifier);
            this.DoAction(async (handler) =>
            {
                await handler.SendParcelAdvancement(identifier);
            });
        }

        /// <summary>
        /// Mise à jour d'une parcelle de récolte
        /// </summary>
        public async Task OnUpdatedStatus(ParcelStatusInfo status)
        {
            if (!await IsInterfaceActive()) { return; }
            ParcelIdentifier identifier = new ParcelIdentifier(status.Year, status.VinitecaSurfaceIdentifier);
            this.DoAction(async (handler) =>
            {
                await handler.SendParcelAdvancement(identifier);
            });
        }

        /// <summary>
        /// Transfert des parcelles
        /// </summary>
        public async Task Transfer(string year, IList<string> idents)
        {
            if (!await IsInterfaceActive()) { return; }
            // Selects the advancement rows of the given year whose IDTAVC_MA is in idents. An
            // empty idents list yields no rows, so nothing is sent.
            IList<Data.Entities.Model.pmcuavc> list = await ManagerFactory.GetManager<Data.Entities.Manager.HarvestFollowUp.IHarvestAdvancementManager>(dal).GetQuery(dal.Dal)
                .Where(a => a.ANNEEV_XX == year && idents.Contains(a.IDTAVC_MA)).ToListAsync();

            // Unlike the event methods, these sends share the caller's data access and are awaited
            // one by one, so Transfer returns only after every row has been processed.
            AdvancementInterfaceHandler handler = new AdvancementInterfaceHandler(dal);
            foreach (Data.Entities.Model.pmcuavc item in list)
            {
                // The identifier is built from the row's IDTVTK_MA, not the IDTAVC_MA matched
                // above. Several rows that point to the same parcel therefore send that parcel
                // once per row.
                ParcelIdentifier identifier = new ParcelIdentifier(item.ANNEEV_XX, item.IDTVTK_MA);
                await handler.SendParcelAdvancement(identifier);
            }
        }
        
        private void DoAction(Func<AdvancementInterfaceHandler, Task> value)
        {
            // The queued delegate captures only this tenant clone, not the request's dal, and
            // builds its own data access from it.
            TenantInfo tenant = dal.Tenant.Clone() as TenantInfo;
            queueService.TaskQueue.QueueBackgroundWorkItemAsync(async cancelToken =>
            {
                using (IDalApports dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
                {   
                    // The whole handler call runs in one transaction that is committed only after
                    // the delegate completes. If the delegate throws, the commit is skipped and
                    // the wrapper is still disposed by the using block.
                    dal.Dal.OpenTransaction();
                    AdvancementInterfaceHandler handler = new AdvancementInterfaceHandler(dal);
                    await value.Invoke(handler);
                    dal.Dal.CommitTransaction();
                }
            });
        }
    }
}
