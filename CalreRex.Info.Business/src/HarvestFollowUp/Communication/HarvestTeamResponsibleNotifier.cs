/*
 * Notifies the responsible of each harvest team about its expedited palettes. CreateSummaries
 * groups palettes by the responsible code of their team, then by batch identifier. Notify then
 * looks up each responsible, reads its list of edition models and sends one notification per model
 * through the base class. An unknown team or responsible throws UnknownDataException, and the
 * remaining notifications are not sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Base.Info.Business;
using Id.Common;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Messaging.Core;
using Id.Messaging.Tools;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    internal class HarvestTeamResponsibleNotifier : AbstractNotifier
    {
        public HarvestTeamResponsibleNotifier(IDalApports dal, CommunicationClientHelper communicationClientHelper, IList<FusionReportData> models) 
            : base(dal, communicationClientHelper, models) 
        { }

        public override async Task Notify(IList<PaletteInfo> paletteInfos)
        {
            ICollection<RecipientData> summaries = await CreateSummaries(paletteInfos);
            IResponsibleManager respManager = ManagerFactory.GetManager<IResponsibleManager>();
            IResponsibleEditionModelManager modelsManager = ManagerFactory.GetManager<IResponsibleEditionModelManager>();
            foreach (RecipientData sumup in summaries)
            {
                // Get Responsible data
                prespon? responsible = await respManager.GetByCode(dal.Dal, new ResponsiblePk { Code = sumup.Recipient }).GetObjectAsync();
                // An unknown responsible code throws, so recipients that come after it in the
                // collection receive nothing.
                if (responsible == null)
                {
                    throw new UnknownDataException($"Responsable inconnu : {sumup.Recipient}");
                }
                ResponsibleInfo respInfo = MapperFacade.Map<prespon, ResponsibleInfo>(responsible, null);
                // Get printer model for this responsible
                IList<string> models = await modelsManager.GetModels(dal.Dal, responsible.CODRSP_RP);
                // A responsible with no models is skipped without error; with several models the
                // same summary is sent once per model, for example twice for two models.
                if (models != null && models.Count > 0)
                {
                    // Send email AND SMS
                    NotificationRecipient recipient = new NotificationRecipient
                    {
                        Code = respInfo.Code,
                        Name = respInfo.Name,
                        CellPhone = respInfo.Cellphone,
                        Email = respInfo.Email
                    };
                    foreach (string model in models)
                    {
                        await SendNotificationForModel(recipient, sumup, model);
                    }
                }
            }
        }

        private async Task<ICollection<RecipientData>> CreateSummaries(IList<PaletteInfo> paletteInfos)
        {
            IDictionary<string, RecipientData> summaries = new Dictionary<string, RecipientData>();
            // Team records are resolved through a data cache created for this call, so repeated
            // team codes in the list all go through the same cache.
            ICache<IPrimaryKey<pequipe>, pequipe?> harvestTeams = ManagerFactory.CreateDataCache<pequipe, IHarvestTeamManager>(dal.Dal);
            foreach (PaletteInfo palette in paletteInfos)
            {
                // Palettes without a team or without actions are left out, which also guards the
                // Actions[0] reads below and in ExpeditionSummary.
                if (!String.IsNullOrEmpty(palette.HarvestTeam) && palette.Actions != null && palette.Actions.Count > 0)
                {
                    // Group by recipient code

                    pequipe? team = await harvestTeams.Get(new HarvestTeamPk { Code = palette.HarvestTeam });
                    if (team == null)
                    {
                        throw new UnknownDataException($"Equipe de cueillette inconnue : {palette.HarvestTeam}");
                    }
                    // A team with no responsible code is skipped rather than rejected.
                    if (!String.IsNullOrEmpty(team.CODRSP_RP))
                    {
                        if (!summaries.ContainsKey(team.CODRSP_RP))
                        {
                            summaries.Add(team.CODRSP_RP, new RecipientData { Recipient = team.CODRSP_RP });
                        }
                        // Example: palettes of two different teams that share responsible R end up
                        // in one RecipientData for R, which holds the batches of both.
                        RecipientData sumup = summaries[team.CODRSP_RP];
                        // Group by batch identifier
                        if (String.IsNullOrEmpty(palette.Actions[0].BatchIdentifier))
                        {
                            // Each palette without a batch identifier gets its own batch, whose
                            // BatchIdentifier stays null, so it is never merged with another
                            // palette.
                            BatchData batch = new BatchData();
                            batch.Expeditions = new List<ExpeditionSummary>();
                            batch.Expeditions.Add(new ExpeditionSummary(palette));
                            sumup.Batches.Add(batch);
                        }
                        else
                        {
                            // Batches with a null identifier never match here, because Equals on
                            // the palette's identifier returns false for null; the search is
                            // linear over this recipient's batches.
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
            }
            // MaJ modif
            ICollection<RecipientData> datas = summaries.Values;
            foreach (RecipientData row in datas)
            {
                foreach (BatchData batch in row.Batches)
                {
                    // If any expedition in a batch is modified, every expedition in that batch is
                    // marked; for example, one modified palette among three makes all three
                    // Modified.
                    if (batch.Expeditions.Any(x => x.Modified))
                    {
                        foreach (ExpeditionSummary act in batch.Expeditions)
                        {
                            act.Modified = true;
                        }
                    }
                }
            }
            return datas;
        }
    }
}
