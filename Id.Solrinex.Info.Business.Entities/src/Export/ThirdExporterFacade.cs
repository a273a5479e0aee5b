/*
 * Decides which applications get an export file for a tiers and drives the exporters. Export
 * checks the synchronization switch, loads the per-application parameters once and builds one
 * exporter per format. It then reads the tiers and, for each of its links, tries every export
 * detail of every application. A detail that matches the link's tiers type and company, and
 * accepts the tiers' active and prospect status, gets a file written by the exporter for its
 * format. The switch and the parameters are cached for the facade's lifetime; the exporters are
 * rebuilt on each call.
 */
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Text;
using BriroDor.Base;

namespace Id.Solrinex.Info.Business.Entities.Export
{
    /// <summary>
    /// Façade
    /// </summary>
    public class ThirdExporterFacade
    {
        private readonly ILanteNiaDal dal;

        /// <summary>
        /// Null until first read. The switch is read from SYNCHR_ACTIVE once per facade instance,
        /// so later changes are not seen by this instance.
        /// </summary>
        private bool? synchActive;
        /// <summary>
        /// Null until LoadParameters runs.
        /// </summary>
        private ThirdExportParameters parameters;
        /// <summary>
        /// Exporters keyed by detail Format. They are rebuilt on each Export call, which also drops
        /// their cached common data.
        /// </summary>
        private IDictionary<string, IThirdExporter> exporters;

        /// <summary>
        /// COnstructeur
        /// </summary>
        /// <param name="dal">Dal exclusif</param>
        public ThirdExporterFacade(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Export du fichier de tiers si les paramètres le permettent
        /// </summary>
        /// <param name="tiers">Le tiers</param>
        public async Task Export(string tiers, ExportMode mode)
        {
            if(!await IsSynchronizationActive())
            {
                return;
            }
            await LoadParameters();
            CreateExporters();
            IThirdManager thirdManager = ManagerFactory.GetManager<IThirdManager>();
            // The code must resolve to an existing tiers, since the result is used without a null
            // check.
            gtiersp data = await thirdManager.GetByCode(dal, new ThirdPk { Code = tiers }).GetObjectAsync();
            IThirdLinkManager linkManager = ManagerFactory.GetManager<IThirdLinkManager>();
            IList<gtiersl> links = await linkManager.GetLinks(dal, data.CODTIE_TI);
            // A tiers with several links can produce several files, one per link and matching
            // detail; a tiers with no links exports nothing.
            foreach (gtiersl lien in links)
            {
                await DoExport(data, lien, mode);
            }
        }

        private async Task DoExport(gtiersp t, gtiersl lien, ExportMode mode)
        {
            foreach (ThirdExportParameters.Parameters param in parameters.SynchroParmeters.Values)
            {
                foreach (ThirdExportParameters.ExportParameters  expParam in param.Details)
                {
                    // Every application and every detail is checked, so one link can match details
                    // in several applications, each writing to its own directory.
                    if(IsConcerned(t, lien, expParam))
                    {
                        await GetExporter(expParam).Export(new ExportDefinition(t, param, expParam, mode));
                    }
                }
            }
        }

        private IThirdExporter GetExporter(ThirdExportParameters.ExportParameters expParam)
        {
            // CreateExporters registered every Format found in the loaded parameters, so this
            // lookup finds an exporter for each detail.
            return exporters[expParam.Format];
        }

        private bool IsConcerned(gtiersp t, gtiersl lien, ThirdExportParameters.ExportParameters expParam)
        {
            // Example: a detail with tiers type "CLI" and company "01" matches only a link with
            // TYPTIE_TL "CLI" and SOCIET_TL "01". An inactive tiers also needs ExportInactives,
            // and a prospect also needs ExportProspects.
            if (!expParam.TiersType.Equals(lien.TYPTIE_TL) || !expParam.Company.Equals(lien.SOCIET_TL))
            {
                return false;
            }
            if (!t.TACTIF_TI && !expParam.ExportInactives)
            {
                return false;
            }
            if (t.PROSPE_TI && !expParam.ExportProspects) 
            { 
                return false;
            }
            return true;
        }

        private void CreateExporters()
        {
            exporters= new Dictionary<string, IThirdExporter>();
            foreach (ThirdExportParameters.Parameters param in parameters.SynchroParmeters.Values)
            {
                foreach (ThirdExportParameters.ExportParameters expParam in param.Details)
                {
                    // Details that share a format share one BasicThirdExporter, whatever the
                    // format value, so its tiers cache serves all of them.
                    if(!exporters.ContainsKey(expParam.Format))
                    {
                        exporters.Add(expParam.Format, new BasicThirdExporter(dal));
                    }
                }
            }
        }

        private async Task LoadParameters()
        {
            // Parameters are loaded once per facade and never refreshed.
            if (parameters != null)
            {
                return;
            }
            parameters = new();
            IMiscParameterManager manager = ManagerFactory.GetManager<IMiscParameterManager>();
            IList<SyncParam> listeApplications = await manager.GetSynchronizationParameters(dal);
            foreach (SyncParam application in listeApplications)
            {
                // Rows without an export directory are ignored. Rows with the same application
                // code are grouped, and the first of them sets the directory and name.
                if (!string.IsNullOrEmpty(application.Application.REPEXP_AP))
                {
                    ThirdExportParameters.Parameters? parameter = null;
                    if (!parameters.SynchroParmeters.TryGetValue(application.Application.CODAPL_AP, out parameter))
                    {
                        parameter = new()
                        {
                            Application = application.Application.CODAPL_AP,
                            Directory = application.Application.REPEXP_AP,
                            Name = application.Application.LIBAPL_AP
                        };
                        parameters.SynchroParmeters.Add(application.Application.CODAPL_AP, parameter);
                    }
                    // Each row becomes one export detail. An address type of "#" or "@" is stored
                    // as "", which the exporter treats as no address section.
                    ThirdExportParameters.ExportParameters export = new()
                    {
                        Company = application.Parameter.CODPA2_PH,
                        TiersType = application.Parameter.CODPA1_PH,
                        Suffix = application.Parameter.VALPA1_PH,
                        AddressType = application.Parameter.VALPA2_PH.EqualsAny("#", "@") ? "" : application.Parameter.VALPA2_PH,
                        ExportInactives = MappingTools.StringToBool(application.Parameter.VALPA3_PH),
                        ExportProspects = MappingTools.StringToBool(application.Parameter.VALPA4_PH),
                        Format = application.Parameter.VALPA5_PH
                    };
                    parameter.Details.Add(export);
                }
            }
        }

        private async Task<bool> IsSynchronizationActive()
        {
            if (!synchActive.HasValue)
            {
                IParameterManager manager = ManagerFactory.GetManager<IParameterManager>();
                synchActive = await manager.ReadBoolParameter(dal, "SYNCHR_ACTIVE", false);
            }
            return synchActive.Value;
        }
    }
}
