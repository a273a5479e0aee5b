/*
 * Builds and sends loading notices by email and by SMS-over-mail for one recipient's expedition
 * data. SendNotificationForModel picks a report model by code, reads from it which channels are
 * on, and calls AggregateData once per channel. AggregateData checks which tags that channel's
 * text contains, then uses dynamic LINQ to group expeditions by the matching fields plus the
 * Modified flag and sum their box counts. SendEmail and SendSms turn each summary into one
 * message, filling the text's tags through the shared TagValueProvider and marking messages
 * "ERRATUM" when any summary is modified.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Messaging.Tools;
using System.Linq.Dynamic.Core;
using MailKit;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    /// <summary>
    /// Base for notifiers; subclasses supply Notify and reuse the protected aggregation and sending
    /// steps.
    /// </summary>
    abstract class AbstractNotifier
    {
        protected IDalApports dal;
        protected CommunicationClientHelper communicationClientHelper;
        /// <summary>
        /// Report models searched by their header code CODETA_EE in SendNotificationForModel; the
        /// first match wins.
        /// </summary>
        protected IList<FusionReportData> models;
        protected TagValueProvider tagValueProvider;

        public AbstractNotifier(IDalApports dal, CommunicationClientHelper communicationClientHelper, IList<FusionReportData> models)
        {
            this.dal = dal;
            this.communicationClientHelper = communicationClientHelper;
            this.models = models;
            // Built once per notifier from the same data access object and used for the tag
            // replacement of every message.
            tagValueProvider = new TagValueProvider(dal);
        }

        public abstract Task Notify(IList<PaletteInfo> paletteInfos);

        /// <summary>
        /// The text type decides which tags drive grouping, so it must be the same text that is
        /// later filled: EndText for SMS, StartText for email.
        /// </summary>
        protected IList<ExpeditionSummary> AggregateData(RecipientData sumup, FusionReportHelper helper, FusionTextType type,
            AggregationType aggregation)
        {
            RecipientData data = GetWorkingData(sumup, aggregation);
            bool hasHarvestTeamField = false;
            bool hasParcelCodeField = false;
            bool hasVehicleField = false;
            bool hasSenderField = false;
            bool hasExpeditionDateField = false;
            bool hasGrapeVarietyField = false;
            bool hasCustomData1Field = false;
            bool hasCustomData2Field = false;
            bool hasCustomData3Field = false;
            bool hasCustomData4Field = false;
            bool hasCustomData5Field = false;

            List<string> additionalFields = new();

            // Several tags can need the same field, as with the two harvest team tags here; each
            // field's flag is set once whichever of its tags appears.
            if (helper.HasTag(type, "CODEQU_EQ"))
            {
                hasHarvestTeamField = true;
            }
            if (helper.HasTag(type, "LIBEQU_EQ"))
            {
                hasHarvestTeamField = true;
            }
            if (helper.HasTag(type, "NPARCL_MP"))
            {
                hasParcelCodeField = true;
            }
            if (helper.HasTag(type, "CODVEH_VH"))
            {
                hasVehicleField = true;
            }
            if (helper.HasTag(type, "LIBVEH_VH"))
            {
                hasVehicleField = true;
            }
            if (helper.HasTag(type, "IMMATR_VH"))
            {
                hasVehicleField = true;
            }
            if (helper.HasTag(type, "CODUTI_UT"))
            {
                hasSenderField = true;
            }
            if (helper.HasTag(type, "NOMUTI_UT"))
            {
                hasSenderField = true;
            }
            if (helper.HasTag(type, "DATEXP_XX"))
            {
                hasExpeditionDateField = true;
            }
            if (helper.HasTag(type, "HEUEXP_XX"))
            {
                hasExpeditionDateField = true;
            }
            if (helper.HasTag(type, "CODCEP_CE"))
            {
                hasGrapeVarietyField = true;
            }
            if (helper.HasTag(type, "LIBCEP_CE"))
            {
                hasGrapeVarietyField = true;
            }
            if (helper.HasTag(type, "PART01_MP"))
            {
                hasCustomData1Field = true;
            }
            if (helper.HasTag(type, "PART02_MP"))
            {
                hasCustomData2Field = true;
            }
            if (helper.HasTag(type, "PART03_MP"))
            {
                hasCustomData3Field = true;
            }
            if (helper.HasTag(type, "PART04_MP"))
            {
                hasCustomData4Field = true;
            }
            if (helper.HasTag(type, "PART05_MP"))
            {
                hasCustomData5Field = true;
            }

            // Fields are appended in this fixed order, each at most once, and this order becomes
            // the order of the group key members.
            if (hasHarvestTeamField)
            {
                additionalFields.Add(nameof(ExpeditionSummary.HarvestTeam));
            }
            if (hasParcelCodeField)
            {
                additionalFields.Add(nameof(ExpeditionSummary.ParcelCode));
            }
            if (hasVehicleField)
            {
                additionalFields.Add(nameof(ExpeditionSummary.VehicleCode));
            }
            if (hasSenderField)
            {
                additionalFields.Add(nameof(ExpeditionSummary.Sender));
            }
            if (hasExpeditionDateField)
            {
                additionalFields.Add(nameof(ExpeditionSummary.ExpeditionDateTime));
            }
            if (hasGrapeVarietyField)
            {
                additionalFields.Add(nameof(ExpeditionSummary.GrapeVariety));
            }
            if (hasCustomData1Field)
            {
                additionalFields.Add(nameof(ExpeditionSummary.CustomData1));
            }
            if (hasCustomData2Field)
            {
                additionalFields.Add(nameof(ExpeditionSummary.CustomData2));
            }
            if (hasCustomData3Field)
            {
                additionalFields.Add(nameof(ExpeditionSummary.CustomData3));
            }
            if (hasCustomData4Field)
            {
                additionalFields.Add(nameof(ExpeditionSummary.CustomData4));
            }
            if (hasCustomData5Field)
            {
                additionalFields.Add(nameof(ExpeditionSummary.CustomData5));
            }

            string groupSelector;
            string expressionSelector;
            // Example: a text with CODVEH_VH and DATEXP_XX gives groupSelector "new(Modified,
            // VehicleCode, ExpeditionDateTime)" and expressionSelector "new(it.Key.Modified,
            // it.Key.VehicleCode, it.Key.ExpeditionDateTime, sum(BoxCount) as Boxes)".
            if (additionalFields.Count > 0)
            {
                StringBuilder sbGroup = new StringBuilder();
                StringBuilder sbSelect = new StringBuilder();
                sbGroup.Append(nameof(ExpeditionSummary.Modified));
                sbSelect.Append($"it.Key.{nameof(ExpeditionSummary.Modified)}");
                additionalFields.ForEach(str =>
                {
                    sbGroup.Append(", ").Append(str);
                    sbSelect.Append(", ").Append($"it.Key.{str}");
                });
                sbSelect.Append($", sum({nameof(ExpeditionSummary.BoxCount)}) as Boxes");

                groupSelector = $"new({sbGroup.ToString()})";
                expressionSelector = $"new({sbSelect.ToString()})";
            }
            else
            {
                // With no field tags, grouping is only by Modified, so each batch yields at most
                // two summaries: one for modified and one for unmodified expeditions.
                groupSelector = $"new({nameof(ExpeditionSummary.Modified)})";
                expressionSelector = $"new(it.Key.{nameof(ExpeditionSummary.Modified)}, sum({nameof(ExpeditionSummary.BoxCount)}) as Boxes)";
            }

            IList<ExpeditionSummary> anonymousResults = new List<ExpeditionSummary>();

            // Grouping runs per batch, so the same key in two batches gives two summaries unless
            // GetWorkingData has merged the batches first.
            foreach (BatchData batch in data.Batches)
            {
                // AsQueryable lets System.Linq.Dynamic.Core parse the string selectors; the "it"
                // element selector keeps whole expeditions in each group so sum(BoxCount) can
                // total them.
                var anonymousResult = batch.Expeditions.Select(exp => exp).AsQueryable().GroupBy(groupSelector, "it").Select(expressionSelector);
                // Members not in the projection are not on the dynamic element, so each one is
                // read only when its flag is set; the rest stay null.
                foreach (dynamic element in anonymousResult)
                {
                    anonymousResults.Add(new ExpeditionSummary
                    {
                        HarvestTeam = (string)(hasHarvestTeamField ? element.HarvestTeam : null),
                        BoxCount = element.Boxes,
                        ParcelCode = (string)(hasParcelCodeField ? element.ParcelCode : null),
                        Sender = (string)(hasSenderField ? element.Sender : null),
                        VehicleCode = (string)(hasVehicleField ? element.VehicleCode : null),
                        ExpeditionDateTime = (DateTime?)(hasExpeditionDateField ? element.ExpeditionDateTime : null),
                        GrapeVariety = (string)(hasGrapeVarietyField ? element.GrapeVariety : null),
                        CustomData1 = (string)(hasCustomData1Field ? element.CustomData1 : null),
                        CustomData2 = (string)(hasCustomData2Field ? element.CustomData2 : null),
                        CustomData3 = (string)(hasCustomData3Field ? element.CustomData3 : null),
                        CustomData4 = (string)(hasCustomData4Field ? element.CustomData4 : null),
                        CustomData5 = (string)(hasCustomData5Field ? element.CustomData5 : null),
                        Modified = element.Modified
                    });
                }
            }

            return anonymousResults;
        }

        /// <summary>
        /// With ByBatch, the input is returned as is; otherwise a new RecipientData holds a single
        /// batch with an empty identifier containing every expedition of every batch in order, so
        /// grouping spans all batches. The expedition objects are added by reference, not copied.
        /// </summary>
        private RecipientData GetWorkingData(RecipientData data, AggregationType aggregation)
        {
            RecipientData result;
            if (aggregation == AggregationType.ByBatch)
            {
                result = data;
            }
            else
            {
                result = new RecipientData
                {
                    Recipient = data.Recipient,
                    Batches = new List<BatchData>(),
                };
                result.Batches.Add(new BatchData
                {
                    BatchIdentifier = string.Empty,
                    Expeditions = new List<ExpeditionSummary>(),
                });
                foreach (BatchData batch in data.Batches)
                {
                    foreach (var exp in batch.Expeditions)
                    {
                        result.Batches[0].Expeditions.Add(exp);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Both channel parameters default to false, so a model that sets neither sends nothing.
        /// SMS is sent and awaited before email.
        /// </summary>
        protected virtual async Task SendNotificationForModel(NotificationRecipient recipient, RecipientData sumup, string model)
        {
            FusionReportData report = models.FirstOrDefault(x => x.Header.CODETA_EE.Equals(model));
            FusionReportHelper helper = new FusionReportHelper(report);

            bool sendSms = helper.GetBooleanParameter("ENVSMS_XX", false);
            bool sendEmail = helper.GetBooleanParameter("ENVMAI_XX", false);

            if (sendSms)
            {
                // Both channels aggregate ByBatch, so each batch yields its own summaries and
                // messages.
                var data = AggregateData(sumup, helper, FusionTextType.EndText, AggregationType.ByBatch);
                await SendSms(recipient, helper, data);
            }

            if (sendEmail)
            {
                var data = AggregateData(sumup, helper, FusionTextType.StartText, AggregationType.ByBatch);
                await SendEmail(recipient, helper, data);
            }
        }

        protected virtual async Task SendEmail(NotificationRecipient recipient, FusionReportHelper helper, IList<ExpeditionSummary> data)
        {
            // The mail profile is fetched once per call and shared by every message it sends.
            var profile = await communicationClientHelper.GetMailProfile();

            // One email per summary, so a recipient with three batches of unmodified expeditions
            // and no field tags gets three emails.
            foreach (ExpeditionSummary exp in data)
            {
                var mailContent = await helper.ReplaceTags(FusionTextType.StartText, tagValueProvider, exp);

                var message = new MimeMessage();
                var senderAddress = profile.SenderMail;
                message.From.Add(new MailboxAddress(senderAddress, senderAddress));
                message.To.Add(new MailboxAddress(recipient.Name, recipient.Email));
                message.Subject = "Bon de chargement";
                // The check covers the whole list, not only the current summary, so every email in
                // this call gets the prefix once any summary is modified.
                if(data.Any(x => x.Modified))
                {
                    message.Subject = "ERRATUM " + message.Subject;
                }
                message.Body = new TextPart("html")
                {
                    Text = mailContent
                };
                SmtpProfilHelper.SignMessage(message, profile);

                // A mail client is requested for each message and the send is awaited before the
                // next summary is handled.
                await (await communicationClientHelper.GetMailClient()).SendAsync(message);
            }
        }

        protected virtual async Task SendSms(NotificationRecipient recipient, FusionReportHelper helper, IList<ExpeditionSummary> data)
        {
            // SMS goes out as mail through a separate profile and client.
            var profile = await communicationClientHelper.GetMailSmsProfile();

            foreach (ExpeditionSummary exp in data)
            {
                var textContent = await helper.ReplaceTags(FusionTextType.EndText, tagValueProvider, exp);

                var message = new MimeMessage();
                var senderAddress = profile.SenderMail;
                message.From.Add(new MailboxAddress(senderAddress, senderAddress));
                // The SMS address is the cell phone number with the profile's AddressSuffix
                // appended directly, with no separator.
                message.To.Add(new MailboxAddress(recipient.Name, recipient.CellPhone + profile.AddressSuffix));
                // SMS has no subject, so the ERRATUM marker goes at the start of the text; as with
                // email, any modified summary in the list marks every message.
                if (data.Any(x => x.Modified))
                {
                    textContent = "ERRATUM " + textContent;
                }
                // Plain text rather than HTML, and unlike email the message is not passed to
                // SignMessage.
                message.Body = new TextPart("plain")
                {
                    Text = textContent,
                };

                await (await communicationClientHelper.GetSmsClient()).SendAsync(message);
            }
        }
    }
}
