using CalreRex.Data.Solrinex.Model;

namespace Id.Solrinex.Info.Business.Entities.Export
{
    /// <summary>
    /// Les informations d'un export
    /// </summary>
    internal class ExportDefinition
    {
        /// <summary>
        /// Les données du tiers
        /// </summary>
        public gtiersp Tiers { get; set; }

        /// <summary>
        /// Paramatères de synchro de l'application
        /// </summary>
        public ThirdExportParameters.Parameters Parameters { get; set; }
        
        /// <summary>
        /// Paramètre d'exportation
        /// </summary>
        public ThirdExportParameters.ExportParameters ExportParameters { get; set; }
        
        /// <summary>
        /// Le mode de synchro
        /// </summary>
        public ExportMode Mode { get; set; }
 

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="t">Le tier</param>
        /// <param name="param">Les paramètre d'export</param>
        /// <param name="expParam">Le format d'export spécifique</param>
        /// <param name="mode">Mode synchro : Création ou modification</param>
        public ExportDefinition(gtiersp t, ThirdExportParameters.Parameters param, ThirdExportParameters.ExportParameters expParam, ExportMode mode)
        {
            Tiers = t;
            Parameters = param;
            ExportParameters = expParam;
            Mode = mode;
        }
    }
}
