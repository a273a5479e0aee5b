/*
 * Sends pallet additions, updates and deletions to the remote intake-ticket API, but only when a
 * per-tenant parameter turns this interface on. SendPalette and DeletePalette queue their work
 * through DoAction. DoAction rebuilds data access from a cloned tenant and wraps the handler call
 * in one transaction. Transfer resends the pallets of a year whose transfer rows are missing or
 * not flagged. It runs synchronously on the caller's data access and chooses a deletion or a send
 * for each pallet from its state.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Parameters;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.WebApiCore.Hosting;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine
{
    public class IntakeTicketInterfaceFacade
    {
        private readonly IDalApports dal;
        private readonly QueuedHostedService queueService;

        public IntakeTicketInterfaceFacade(IDalApports dal, QueuedHostedService queueService)
        {
            this.dal = dal;
            this.queueService = queueService;
        }

        private async Task<bool> IsInterfaceActive()
        {
            var parameters = ParametersHandler.GetInstance(dal.Tenant);
            return await parameters.WithP2wIntakeTicketInterface();
        }

        /// <summary>
        /// Ajoute ou met à jour une palette
        /// </summary>
        internal async Task SendPalette(Info.Model.HarvestFollowUp.PaletteInfo palette, Info.Model.HarvestFollowUp.PaletteInfo oldPalette = null)
        {
            if (!await IsInterfaceActive()) { return; }

            // oldPalette may be null; it is handed to the handler unchanged together with palette.
            DoAction(async (handler) => { await handler.SendPalette(palette, oldPalette); });
        }

        /// <summary>
        /// Supprime une palette
        /// </summary>
        internal async Task DeletePalette(Info.Model.HarvestFollowUp.PaletteInfo palette)
        {
            if (!await IsInterfaceActive()) { return; }
            DoAction(async (handler) => { await handler.SendDeletedPalette(palette); });
        }
        
        private void DoAction(Func<IntakeTicketInterfaceHandler, Task> action)
        {
            // The queued work depends only on this tenant clone and opens its own wrapper and
            // transaction. It commits only if the handler call completes without throwing.
            TenantInfo tenant = dal.Tenant.Clone() as TenantInfo;
            queueService.TaskQueue.QueueBackgroundWorkItemAsync(async cancelToken =>
            {
                using (IDalApports dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
                {   
                    dal.Dal.OpenTransaction();
                    IntakeTicketInterfaceHandler handler = new IntakeTicketInterfaceHandler(dal);
                    await action.Invoke(handler);
                    dal.Dal.CommitTransaction();
                }
            });
        }
        
        /// <summary>
        /// Transfert des palettes
        /// </summary>
        public async Task Transfer(string year, IList<string> idents)
        {
            if (!await IsInterfaceActive()) { return; }
            
            // On récupère les palettes non transférées
            IList<string> identifiants = await GetPendingPalettesIdentifiers(year, idents);
            // Returns early when no identifier is pending, so the pallet query is never run with
            // an empty In list.
            if (identifiants == null || identifiants.Count == 0)
            {
                return;
            }

            FindOptions findOptions = new FindOptions();
            // Pallets are filtered on both the year and the pending identifiers.
            findOptions.AddCriterion(Criteria.Equals(CalreRex.Data.Entities.Model.PmcupalFields.ANNEEV_XX, year));
            findOptions.AddCriterion(Criteria.In(CalreRex.Data.Entities.Model.PmcupalFields.IDTPAL_MP, identifiants));
            
            IList<CalreRex.Data.Entities.Model.pmcupal> entities = await ManagerFactory.GetManager<Data.Entities.Manager.HarvestFollowUp.IPaletteManager>().GetAllAsync(dal.Dal, findOptions);
            
            if (entities != null && entities.Count == 0)
            {
                return;
            }
            
            // The handler reuses the caller's dal, so these sends join whatever transaction the
            // caller has open and are awaited one after another.
            IntakeTicketInterfaceHandler handler = new IntakeTicketInterfaceHandler(dal);

            IList<Info.Model.HarvestFollowUp.PaletteInfo> infos = MapperFacade.MapList<CalreRex.Data.Entities.Model.pmcupal, Info.Model.HarvestFollowUp.PaletteInfo>(entities, null);
            foreach (Info.Model.HarvestFollowUp.PaletteInfo info in infos)
            {
                // A pallet whose CurrentState is "SUP" is sent as a deletion. Every other pallet
                // is sent as an addition or update with no old pallet.
                if (info.CurrentState.Equals("SUP"))
                {
                    await handler.SendDeletedPalette(info);
                }
                else
                {
                    await handler.SendPalette(info);
                }
            }
        } 

        /// <summary>
        /// Permet de récupérer les identifiants les palettes non transférées
        /// </summary>
        private async Task<IList<string>> GetPendingPalettesIdentifiers(string year, IList<string> idents)
        {
            // The predicate counts a pallet as pending when it has no transfer row (trf is null)
            // or when P2WTCK_TR is false. idents limits which pallets are considered.
            return await ManagerFactory.GetManager<CalreRex.Data.Entities.Manager.HarvestFollowUp.IPaletteInterfaceTransferManager>()
                .GetPendingPalettesIdentifiers(dal.Dal, year, trf => trf == null || !trf.P2WTCK_TR, idents);
        }
    }
}
