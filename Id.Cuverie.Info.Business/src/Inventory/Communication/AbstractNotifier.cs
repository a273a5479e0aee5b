/*
 * Base for inventory notifiers. It holds the data access, the messaging helper, the notification
 * models and a tag provider, and sends one recipient's notification by SMS, email or both,
 * according to the chosen model's flags. Subclasses supply Notify and the two send methods.
 */
using Id.Cuverie.Info.Business.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Messaging.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Inventory;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Business.Inventory.Communication
{
    abstract class AbstractNotifier
    {
        protected IDalCuverie dal;
        protected CommunicationClientHelper communicationClientHelper;
        protected IList<modeta> models;
        protected TagValueProvider tagValueProvider;

        public abstract Task Notify(InventoryHeaderInfo inventoryHeader);
        public AbstractNotifier(IDalCuverie dal, CommunicationClientHelper communicationClientHelper, IList<modeta> models)
        {
            this.dal = dal;
            this.communicationClientHelper = communicationClientHelper;
            this.models = models;
            // The tag provider is built once per notifier and shared by all of its sends.
            this.tagValueProvider = new TagValueProvider(dal);
        }

        public abstract Task SendEmail(NotificationRecipient recipient, FusionReportHelper helper, IList<InventorySummary> data);
        public abstract Task SendSms(NotificationRecipient recipient, FusionReportHelper helper, IList<InventorySummary> data);
        public virtual async Task SendAllNotification(NotificationRecipient recipient, IList<InventorySummary> data, string model)
        {
            // The model code is matched against CODETA_MO. It is expected to name an entry in
            // models, since currentModel is used without a null check.
            var currentModel = models.FirstOrDefault(x => x.CODETA_MO.Equals(model));
            var helper = new FusionReportHelper(currentModel);

            var sendSms = MappingTools.StringToBool(currentModel.ENVSMS_MO);
            var sendMail = MappingTools.StringToBool(currentModel.ENVMAI_MO);
            // SMS goes first, then email. Each is sent only when its model flag is true and the
            // recipient has that contact field filled.
            if (sendSms && !string.IsNullOrEmpty(recipient.CellPhone))
                await SendSms(recipient, helper, data);
            if (sendMail && !string.IsNullOrEmpty(recipient.Email))
                await SendEmail(recipient, helper, data);
        }
    }
}
