using BriroDor.Base;

namespace Id.Solrinex.Info.Business.Entities.Export
{
    /// <summary>
    /// Exportateur des données Tiers
    /// </summary>
    internal abstract class AbstractThirdExporter : IThirdExporter
    {
        /// <summary>
        /// Accès à la source de données
        /// </summary>
        protected ILanteNiaDal dal;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dal">Source de données</param>
        public AbstractThirdExporter(ILanteNiaDal dal)
        {
            // Kept for the data accesses made by derived exporters.
            this.dal = dal;
        }

        /// <summary>
        /// Export des données synchroniés du tiers
        /// </summary>
        /// <param name="definition">Le tiers</param>
        public abstract Task Export(ExportDefinition definition);
    }
}
