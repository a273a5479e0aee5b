/*
 * Entry point for inventory notifications. It gives a CommunicationClientHelper its mail and SMS
 * profile loaders, loads the notification models when first needed, and passes Sent inventories to
 * an InventorySentNotifier.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Cistern.Communication;
using Id.Messaging.Core;
using Id.Messaging.Tools;
using System.Threading.Tasks;
using System.Collections.Generic;
using Id.Service.WebApiCore.Hosting;
using Id.Cuverie.Model.Inventory;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Inventory;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Inventory.Communication
{
    public class InventoryNotifierFacade
    {
        private IDalCuverie dal;
        private QueuedHostedService queueService;
        private CommunicationClientHelper communicationClientHelper;
        private IList<modeta> models;

        public InventoryNotifierFacade(IDalCuverie dal, QueuedHostedService queueService)
        {
            this.dal = dal;
            this.queueService = queueService;
            this.communicationClientHelper = new CommunicationClientHelper();
            // The lambdas only wrap the loading. The "ENVOIMAIL" and "ENVOISMSML" profiles are
            // read when the helper calls them, not when the facade is built.
            this.communicationClientHelper.MailProfileLoader =
                async () =>
                {
                    return await new MailProfileLoader(dal, "ENVOIMAIL").Load();
                };
            this.communicationClientHelper.MailSmsProfileLoader =
                async () =>
                {
                    return await new MailSmsProfileLoader(dal, "ENVOISMSML").Load();
                };
        }

        private async Task LoadModels()
        {
            // The models are cached for the life of this facade. An empty result counts as not
            // loaded, so it is queried again on the next call.
            if (models == null || models.Count == 0)
            {
                var rpt = await ManagerFactory.GetManager<IInventoryNotificationModelManager>()
                        .GetAllAsync(dal.Dal);
                models = rpt;
            }
        }
        public async Task OnInventorySent(InventoryHeaderInfo inventoryHeader)
        {
            await this.LoadModels();
            // Only a Sent inventory is notified; any other status does nothing beyond
            // loading the models.
            if (inventoryHeader.Status == InventoryHeaderInfo.InventoryStatus.Sent)
            {
                // A new notifier is created for each call, sharing this facade's helper and cached
                // models.
                await new InventorySentNotifier(dal, communicationClientHelper, models).Notify(inventoryHeader);
            }
        }
    }
}
