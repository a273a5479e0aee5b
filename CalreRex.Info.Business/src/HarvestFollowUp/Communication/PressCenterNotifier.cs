/*
 * Notifies press centers of the palettes arriving at them. CreateSummaries groups palettes by
 * arrival center code, then by batch identifier, without any database access. Notify then reads
 * each center, takes its single configured model and sends one notification with the center's
 * name, mobile phone and first email. A center code that does not exist throws
 * UnknownDataException, and the remaining notifications are not sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Exceptions.Data;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Text;
using BriroDor.Base;
using Id.Messaging.Tools;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    /// <summary>
    /// Envoie les notifications aux centres de presse.
    /// </summary>
    internal class PressCenterNotifier : AbstractNotifier
    {
        public PressCenterNotifier(IDalApports dal, CommunicationClientHelper communicationClientHelper, IList<FusionReportData> models)
            : base(dal, communicationClientHelper, models)
        {}

        public override async Task Notify(IList<PaletteInfo> paletteInfos)
        {
            ICollection<RecipientData> summaries = CreateSummaries(paletteInfos);
            ICenterManager centerManager = ManagerFactory.GetManager<ICenterManager>();
            foreach (RecipientData sumup in summaries)
            {
                // Get center data
                pcentre? center = await centerManager.GetByCode(dal.Dal, new CenterPk { Code = sumup.Recipient }).GetObjectAsync();
                // Center codes are checked only here, after grouping, so an unknown arrival center
                // is found only when its turn comes, after earlier centers have already been
                // notified.
                if (center == null)
                {
                    throw new UnknownDataException($"Centre inconnu : {sumup.Recipient}");
                }
                string? model = center.MCUCNF_CN;
                // Send email AND SMS
                if (!String.IsNullOrEmpty(model))
                {
                    // A center whose model field is empty receives nothing; otherwise it gets
                    // exactly one notification, whereas responsibles may have several models.
                    NotificationRecipient recipient = new NotificationRecipient
                    {
                        Code = center.CODCEN_CN,
                        Name = center.NOMCEN_CN,
                        CellPhone = center.TELPOR_XX,
                        Email = center.EMAIL1_XX
                    };
                    await SendNotificationForModel(recipient, sumup, model);
                }
            }
        }

        private ICollection<RecipientData> CreateSummaries(IList<PaletteInfo> paletteInfos)
        {
            IDictionary<string, RecipientData> summaries = new Dictionary<string, RecipientData>();
            foreach (PaletteInfo palette in paletteInfos)
            {
                // Get recipient code
                if (!String.IsNullOrEmpty(palette.ArrivalCenter) && palette.Actions != null && palette.Actions.Count > 0)
                {
                    // Palettes with no arrival center or no actions were skipped by the condition
                    // above, which also guards the Actions[0] reads in the batch grouping and in
                    // ExpeditionSummary.
                    if (!summaries.ContainsKey(palette.ArrivalCenter))
                    {
                        summaries.Add(palette.ArrivalCenter, new RecipientData { Recipient = palette.ArrivalCenter });
                    }
                    // Group by batch identifier
                    RecipientData sumup = summaries[palette.ArrivalCenter];
                    // An empty batch identifier gives one batch per palette, with a null
                    // BatchIdentifier that the search below never matches.
                    if (String.IsNullOrEmpty(palette.Actions[0].BatchIdentifier))
                    {
                        BatchData batch = new BatchData();
                        batch.Expeditions = new List<ExpeditionSummary>();
                        batch.Expeditions.Add(new ExpeditionSummary(palette));
                        sumup.Batches.Add(batch);
                    }
                    else
                    {
                        // Palettes that share a batch identifier for the same center go into one
                        // batch; for example, three palettes with identifier B for center C give
                        // one batch of three expeditions.
                        BatchData? batch = sumup.Batches.FirstOrDefault(x => palette.Actions[0].BatchIdentifier.Equals(x.BatchIdentifier));
                        if (batch == null)
                        {
                            batch = new BatchData();
                            batch.BatchIdentifier = palette.Actions[0].BatchIdentifier;
                            batch.Expeditions = new List<ExpeditionSummary>();
                            batch.Expeditions.Add(new ExpeditionSummary(palette));
                            sumup.Batches.Add(batch);
                        }
                        else
                        {
                            batch.Expeditions.Add(new ExpeditionSummary(palette));
                        }
                    }
                }

            }
            // MaJ modif
            ICollection<RecipientData> datas = summaries.Values;
            foreach (RecipientData row in datas)
            {
                foreach (BatchData batch in row.Batches)
                {
                    // A single modified expedition marks every expedition of its batch as
                    // modified, so the whole batch carries the flag.
                    if (batch.Expeditions.Any(x => x.Modified))
                    {
                        foreach (ExpeditionSummary act in batch.Expeditions)
                        {
                            act.Modified = true;
                        }
                    }
                }
            }
            // The dictionary's value collection is returned directly; Notify only enumerates it.
            return datas;
        }
    }
}
