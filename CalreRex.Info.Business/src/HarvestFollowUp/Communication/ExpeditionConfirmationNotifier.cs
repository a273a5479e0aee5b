/*
 * Sends expedition notifications for a set of palettes of one year. NotifyExpedition fetches the
 * palettes and selected action rows, attaches an action and the modified flag to each palette,
 * then hands the list to two notifiers in turn: harvest team responsibles first, then press
 * centers. Both notifiers share the same communication helper, whose profile loaders read their
 * profile codes from parameters. They also share the report models, which are loaded once per
 * instance and reused on later calls. Dispose releases the helper when it is disposable and the
 * base data wrapper created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CalreRex.Common;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Base.Info.Business.Profiles;
using Id.Common;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Objects;
using Id.Common.Query;
using Id.Common.Text;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Messaging.Core;
using Id.Messaging.Tools;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    /// <summary>
    /// Classe chargée d'envoyer les notifications pour les expéditions.
    /// </summary>
    public class ExpeditionConfirmationNotifier : IDisposable
    {
        private string year;
        private IDalApports dal;
        private CalreRex.Data.Base.IDalBase baseDal;
        private IList<FusionReportData>? models;
        private CommunicationClientHelper communicationClientHelper;

        /// <summary>
        /// Classe chargée d'envoyer les notifications pour les expéditions.
        /// </summary>
        /// <param name="dal">Couche d'accès aux données</param>
        public ExpeditionConfirmationNotifier(string year, IDalApports dal)
        {
            this.year = year;
            this.dal = dal;
            // The base wrapper is created for each instance for the caller's tenant and is
            // released in Dispose, so the notifier must be disposed after use.
            baseDal = ManagerFactory.GetDalWrapper<CalreRex.Data.Base.IDalBase>("DalBaseWrapper", dal.Tenant);
            communicationClientHelper = new CommunicationClientHelper();
            // Each call of the delegate builds a new loader and reads the parameter again, so
            // profiles are not kept here between calls.
            communicationClientHelper.MailProfileLoader = async () => await new MailProfileLoader(dal, baseDal, "MCU_PROFIL_EMAIL").Load();
            communicationClientHelper.MailSmsProfileLoader = async () => await new MailSmsProfileLoader(dal, baseDal, "MCU_PROFIL_SMSML").Load();
        }

        /// <summary>
        /// Libère les ressources.
        /// </summary>
        public void Dispose()
        {
            (communicationClientHelper as IDisposable)?.Dispose();
            baseDal?.Dispose();
        }

        /// <summary>
        /// Envoie les notifications relatives aux expéditions pour des palettes données.
        /// </summary>
        /// <param name="palettes">Identifiants des palettes.</param>
        /// <returns>Tâche monitorant le mécanisme d'exécution asynchrone.</returns>
        public async Task NotifyExpedition(IList<string> palettes)
        {
            FindOptions options = new FindOptions();
            IPaletteActionManager actManager = ManagerFactory.GetManager<IPaletteActionManager>();
            options = new FindOptions();
            // Action rows are limited to the requested palettes and to the ENC and END action
            // types, ordered by their timestamp column, because SetActionToPalettes keeps the
            // first row it meets for each palette.
            options.AddCriterion(Id.Common.Query.Criteria.Criteria.In("IDTPAL_MP", palettes));
            options.AddCriterion(Id.Common.Query.Criteria.Criteria.In("TYPACT_MA", ["ENC", "END"]));
            options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("CENDEP_MA", ""));
            options.AddToOrderBy(new Id.Common.Query.Sort.SortInstruction("HORODA_MA", true));
            IList<pmcuact> actData = actManager.GetAll(dal.Dal, options);

            IPaletteManager mgr = ManagerFactory.GetManager<IPaletteManager>();
            options = new FindOptions();
            // Palettes are filtered on the notifier's year as well as on the identifiers, so an
            // identifier from another year yields no palette and no notification.
            options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("ANNEEV_XX", this.year));
            options.AddCriterion(Id.Common.Query.Criteria.Criteria.In("IDTPAL_MP", palettes));

            IList<PaletteInfo> paletteInfos = mgr.GetAll(dal.Dal, options).MapList<pmcupal, PaletteInfo>();
            // Actions must be attached before sending, because both notifiers skip palettes that
            // have no actions.
            SetActionToPalettes(paletteInfos, actData);
            await SendNotification(paletteInfos);
        }

        private void SetActionToPalettes(IList<PaletteInfo> paletteInfos, IList<pmcuact> actData)
        {
            // ToDictionary throws on duplicate keys, so every palette returned by the query must
            // have a distinct Identifier.
            IDictionary<string, PaletteInfo> infoDictionary = paletteInfos.ToDictionary(x => x.Identifier, x => x);
            IGenericMapper<pmcuact, PaletteActionInfo> mapper = new MapperFactory().GetMapper<pmcuact, PaletteActionInfo>(true);
            foreach (pmcuact row in actData)
            {
                PaletteInfo info;
                // Action rows whose palette was not returned by the palette query are ignored.
                if (infoDictionary.TryGetValue(row.IDTPAL_MP, out info))
                {
                    // Only the first row met for a palette is added; once Actions is set, later
                    // rows for the same palette leave it unchanged.
                    if (info.Actions == null)
                    {
                        info.Actions = new List<PaletteActionInfo>();
                        info.Actions.Add(mapper.Transform(row));
                    }
                }
            }
            foreach (PaletteInfo palette in paletteInfos)
            {
                // This code only ever raises the flag and never clears it.
                if (PaletteHelper.IsPaletteModified(palette))
                {
                    palette.Modified = true;
                }
            }
        }

        private async Task SendNotification(IList<PaletteInfo> paletteInfos)
        {
            await LoadModels();
            // The notifiers run one after the other; an exception from the responsible notifier
            // prevents the press center notifications.
            await new HarvestTeamResponsibleNotifier(dal, communicationClientHelper, models!).Notify(paletteInfos);
            await new PressCenterNotifier(dal, communicationClientHelper, models!).Notify(paletteInfos);
        }

        private async Task LoadModels()
        {
            // Models are loaded once per notifier instance and shared by every later call to
            // NotifyExpedition.
            if (models == null)
            {
                models = await ManagerFactory.GetManager<ILoadingTicketModelManager>().GetReports(dal.Dal, new FindOptions());
            }
        }
    }
}
