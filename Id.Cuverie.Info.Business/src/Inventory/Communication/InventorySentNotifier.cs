/*
 * Sends the "inventory sent" notifications. It resolves the site, the creator and the operator,
 * builds one summary of the inventory, and reads the template model code from a parameter. It then
 * notifies the creator, the operator and the site in that order, using the base class's SMS and
 * email routing. Message bodies come from the model's template, with tags filled from the summary
 * by TagValueProvider.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Inventory.Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Info.Business.Cistern.Communication;
using Id.Common.Text.Fusion;
using Id.Messaging.Core;
using Id.Messaging.Tools;
using MailKit.Net.Smtp;
using MimeKit;
using Id.Cuverie.Info.Business.Base;
using BriroDor.Base;
using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Model.Inventory;

namespace Id.Cuverie.Info.Business.Inventory.Communication
{
    class InventorySentNotifier : AbstractNotifier
    {
        public InventorySentNotifier(IDalCuverie dal, CommunicationClientHelper communicationClientHelper, IList<modeta> models) 
            : base(dal, communicationClientHelper, models)
        {
        }

        public override async Task Notify(InventoryHeaderInfo inventoryHeader)
        {
            // An unknown site, creator or operator throws UnknownDataException before any message
            // is sent.
            var siteInfo = await ManagerFactory.GetManager<IThirdManager>().GetByCode(dal.Dal, new ThirdPk 
            { 
                Code = inventoryHeader.Site
            }).GetObjectAsync() ?? throw new UnknownDataException(   
                $"Tiers inconnu (site) : {inventoryHeader.Site}"); 
            var userManager = ManagerFactory.GetManager<IUserManager>();
            var creatorInfo = await userManager.GetByCode(dal.Dal, new UserPk     
            { 
                Code = inventoryHeader.Creator
            })
            .GetObjectAsync() ?? throw new UnknownDataException(
                $"Utilisateur inconnu (créateur) : {inventoryHeader.Creator}");
            var operatorInfo = await userManager.GetByCode(dal.Dal, new UserPk
            {
                Code = inventoryHeader.Operator
            })            
            .GetObjectAsync() ?? throw new UnknownDataException(
                $"Utilisateur inconnu (réalisateur) : {inventoryHeader.Operator}");
            // InventoryInstant must be set: Value on an empty nullable throws
            // InvalidOperationException.
            var dt = inventoryHeader.InventoryInstant.Value;
            // The list holds exactly one summary, so each recipient gets one message per channel.
            // The date uses day/month/year, the hour uses 24-hour HH:mm, and the tanks are taken
            // from the inventory details in their order.
            var summaries = new List<InventorySummary>()
            {
                new InventorySummary
                {
                    InventoryNumber = inventoryHeader.InventoryNumber,
                    InventoryName = inventoryHeader.Label,
                    InventoryDate = dt.ToString("dd/MM/yyyy"),
                    InventoryHour = dt.ToString("HH:mm"),
                    InventoryTanks = inventoryHeader.InventoryDetails.Select(x => x.Tank).ToList(),
                }
            };
            // Parameter MOI_NOTFIN, entry "01", holds the model code in VATEXT_PC. A missing
            // parameter or empty text means no recipient is notified.
            var modeleFin = await ManagerFactory.GetManager<IParamcatManager>()
                .GetParam(dal.Dal, "MOI_NOTFIN", "01");
            var model = modeleFin?.VATEXT_PC;
            if (!string.IsNullOrEmpty(model))
            {
                // The cell phone is TELEP1_UT only when it starts with "06". Otherwise TELEP2_UT
                // is used, even when it is empty, and then the SMS is skipped.
                NotificationRecipient creator = new NotificationRecipient
                {
                    Code = creatorInfo.CODUTI_UT,
                    Name = creatorInfo.NOMUTI_UT,
                    CellPhone = creatorInfo.TELEP1_UT?.StartsWith("06") == true ? creatorInfo.TELEP1_UT : creatorInfo.TELEP2_UT,
                    Email = creatorInfo.AEMAIL_UT
                };
                // The recipients are notified one after another. An exception while sending to one
                // stops the remaining recipients.
                await SendAllNotification(creator, summaries, model);

                NotificationRecipient technician = new NotificationRecipient
                {
                    Code = operatorInfo.CODUTI_UT,
                    Name = operatorInfo.NOMUTI_UT,
                    CellPhone = operatorInfo.TELEP1_UT?.StartsWith("06") == true ? operatorInfo.TELEP1_UT : operatorInfo.TELEP2_UT,
                    Email = operatorInfo.AEMAIL_UT
                };
                await SendAllNotification(technician, summaries, model);

                // The site's phone is TELPOR_TI, taken as is with no "06" check.
                NotificationRecipient site = new NotificationRecipient
                {
                    Code = siteInfo.CODTIE_TI,
                    Name = siteInfo.NOMTIE_TI,
                    CellPhone = siteInfo.TELPOR_TI,
                    Email = siteInfo.ADEMAIL_TI,
                };
                await SendAllNotification(site, summaries, model);
            }
        }

        /// <summary>
        /// Sends one HTML email per summary, with the profile's sender address as both display name
        /// and address. Each message is signed with the profile before it is sent.
        /// </summary>
        public override async Task SendEmail(NotificationRecipient recipient, FusionReportHelper helper, IList<InventorySummary> data)
        {
            var profile = await this.communicationClientHelper.GetMailProfile();
            var client = await this.communicationClientHelper.GetMailClient();
            foreach(var sumup in data)
            {
                var messageBody = await helper.ReplaceTags(FusionTextType.Email, tagValueProvider, sumup);
                var message = new MimeMessage();
                var email = profile.SenderMail;
                message.From.Add(new MailboxAddress(email, email));
                message.To.Add(new MailboxAddress(recipient.Name, recipient.Email));
                message.Subject = $"Notification d'envoi de l'inventaire {sumup.InventoryNumber}";
                message.Body = new TextPart("html")
                {
                    Text = messageBody
                };
                SmtpProfilHelper.SignMessage(message, profile);
                // Send is called synchronously on the client given by the helper, once per
                // message.
                client.Send(message);
            }
        }

        /// <summary>
        /// An SMS is sent as a plain-text email to the phone number followed by the profile's
        /// AddressSuffix. It has no subject and is not signed.
        /// </summary>
        public override async Task SendSms(NotificationRecipient recipient, FusionReportHelper helper, IList<InventorySummary> data)
        {
            var profile = await this.communicationClientHelper.GetMailSmsProfile();
            var client = await this.communicationClientHelper.GetSmsClient();
            foreach (var sumup in data)
            {
                var messageBody = await helper.ReplaceTags(FusionTextType.Sms, tagValueProvider, sumup);
                var message = new MimeMessage();
                var email = profile.SenderMail;
                message.From.Add(new MailboxAddress(email, email));
                message.To.Add(new MailboxAddress(recipient.Name, $"{recipient.CellPhone}{profile.AddressSuffix}"));
                message.Body = new TextPart("plain")
                {
                    Text = messageBody
                };
                client.Send(message);
            }
        }
    }
}
