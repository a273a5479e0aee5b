using CalreRex.Data.Solrinex.Model;

namespace Id.Solrinex.Info.Business.Entities.Export
{
    /// <summary>
    /// Exportateur des données Tiers
    /// </summary>
    internal interface IThirdExporter
    {
        /// <summary>
        /// Export des données synchroniés du tiers
        /// </summary>
        /// <param name="definition">Le tiers</param>
        Task Export(ExportDefinition definition);
    }
}
