/*
 * Builds and sends an arrival notice for a cistern heading to its next place, a third party.
 * Notify loads the third party by the next place's code and the cistern by its code, throwing
 * UnknownDataException if either is missing. It then builds one summary holding the address, plate
 * number and computed arrival time. Sending happens only when the third party's contact field is
 * non-empty, by passing the recipient, summary and contact to SendAllNotification. SendEmail and
 * SendSms each turn every summary into one message by replacing tags through the fusion helper,
 * then send it with the client from the communication helper.
 */
using System;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Cistern;
using Id.Common.Exceptions.Data;
using Id.Messaging.Tools;
using MailKit.Net.Smtp;
using MimeKit;
using BriroDor.Base;
using Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Info.Business.Cistern.Communication;

internal class CisternArrivalNotifier : AbstractNotifier
{
    public CisternArrivalNotifier(IDalCuverie dal, CommunicationClientHelper communicationClientHelper, System.Collections.Generic.IList<modeta> models)
        : base(dal, communicationClientHelper, models) { }
    public override async Task Notify(CisternNotifyInfo cisternNotify)
    {
        var thirdManager = ManagerFactory.GetManager<IThirdManager>();
        var thirdInfo = await thirdManager
            .GetByCode(dal.Dal, new ThirdPk { Code = cisternNotify.NextPlace.CodeTiers })
            .GetObjectAsync();
        if (thirdInfo == null)
        {
            throw new UnknownDataException("Tiers inconnu : " + cisternNotify.NextPlace.CodeTiers);
        }

        var cisternManager = ManagerFactory.GetManager<ICisternManager>();
        var cistern = await cisternManager
            .GetByCode(dal.Dal, new CisternPk { Code = cisternNotify.CisternActivity.CodeCiterne })
            .GetObjectAsync();
        if (cistern == null)
        {
            throw new UnknownDataException("Citerne inconnue : " + cisternNotify.CisternActivity.CodeCiterne);
        }

        // Only one summary is added, so each send method below produces exactly one message per
        // Notify call.
        var eList = new System.Collections.Generic.List<ExpeditionSummary>();
        eList.Add(new ExpeditionSummary
        {
            Address1 = thirdInfo.ADRES1_TI,
            Address2 = thirdInfo.ADRES2_TI,
            Cistern = cisternNotify.CisternActivity.CodeCiterne,
            City = thirdInfo.NVILLE_TI,
            ArrivingHour = GetArrivingHour(cisternNotify.CisternActivity.Hour, cisternNotify.RemainingTravelTime),
            PlateNumber = cistern.IMMATR_CI,
            PostalCode = thirdInfo.CODPOS_TI,
            PressingCenterName = thirdInfo.NOMTIE_TI,
        });

        // This value is forwarded to SendAllNotification; when it is null or empty nothing is sent
        // and Notify simply returns.
        var thirdContact = thirdInfo.NOTCIT_TI;
        if (!string.IsNullOrEmpty(thirdContact))
        {
            var r = new NotificationRecipient
            {
                Code = thirdInfo.CODTIE_TI,
                Name = thirdInfo.NOMTIE_TI,
                CellPhone = FormatCellPhoneNumber(thirdInfo.TELPOR_TI),
                Email = thirdInfo.ADEMAIL_TI
            };
            await SendAllNotification(r, eList, thirdContact);
        }
    }

    private string GetArrivingHour(string baseTime, double travelingTime)
    {
        // baseTime is read as HHMM, with the first two characters as hours and the next two as
        // minutes; fewer than four characters makes the slicing throw.
        var hours = Convert.ToDouble(baseTime[..2]);
        var minutes = Convert.ToDouble(baseTime.Substring(2, 2));
        // travelingTime is added as seconds. Example: "0830" with 5400 gives 28800 + 1800 + 5400 =
        // 36000 seconds, formatted "10H00". The hh specifier keeps only the hours component, so a
        // total past 24 hours drops the day.
        return TimeSpan.FromSeconds(hours * 60 * 60 + minutes * 60 + travelingTime).ToString(@"hh\Hmm");
    }

    public override async Task SendEmail(NotificationRecipient recipient, FusionReportHelper helper, System.Collections.Generic.IList<ExpeditionSummary> data)
    {
        var profile = await communicationClientHelper.GetMailProfile();
        var client = await communicationClientHelper.GetMailClient();

        foreach (var item in data)
        {
            var body = await helper.ReplaceTags(FusionTextType.Email, tagValueProvider, item);

            var m = new MimeMessage();
            var sender = profile.SenderMail;
            // The sender address serves as both the display name and the mailbox.
            m.From.Add(new MailboxAddress(sender, sender));
            m.To.Add(new MailboxAddress(recipient.Name, recipient.Email));
            m.Subject = "Notification d'arrivée de citerne";
            m.Body = new TextPart(MimeKit.Text.TextFormat.Html) { Text = body };
            // Only emails are signed with the profile; the SMS path below skips this step.
            SmtpProfilHelper.SignMessage(m, profile);
            client.Send(m);
        }
    }

    public override async Task SendSms(NotificationRecipient recipient, FusionReportHelper helper, System.Collections.Generic.IList<ExpeditionSummary> data)
    {
        var profile = await communicationClientHelper.GetMailSmsProfile();
        var client = await communicationClientHelper.GetSmsClient();
        foreach (var item in data)
        {
            var body = await helper.ReplaceTags(FusionTextType.Sms, tagValueProvider, item);
            var m = new MimeMessage();
            var sender = profile.SenderMail;
            m.From.Add(new MailboxAddress(sender, sender));
            // The SMS is sent as an email whose address is the cleaned cell phone number joined to
            // the profile's suffix.
            m.To.Add(new MailboxAddress(recipient.Name, recipient.CellPhone + "@" + profile.AddressSuffix));
            m.Body = new TextPart(MimeKit.Text.TextFormat.Plain) { Text = body };
            client.Send(m);
        }
    }
    /// <summary>
    /// A null number yields null; separators other than spaces and dots are kept.
    /// </summary>
    private string FormatCellPhoneNumber(string phoneNumber)
    {
        // Sup les espaces et les points        
        return phoneNumber?.Replace(" ", "").Replace(".", "");
    }
}
