/*
 * Declares fermentation monitoring operations: submit a model, delete by sample or batch number,
 * and read data back through a find model or by type and date.
 */
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Laboratory.Fermentation
{
    public interface IFermentationMonitoringServices : IService
    {
        Task Submit(FermentationMonitoringPostInfo model);
        /// <summary>
        /// The sample number binds from the route value named echantillon, not from one named after
        /// the parameter.
        /// </summary>
        Task DeleteSample([FromRoute(Name = "echantillon")] string sampleNumber);
        Task DeleteBatch([FromRoute(Name = "lot")] string batchNumber);
        Task<FermentationMonitoringGetInfo?> Find(FindFermentationMonitoringModel model);
        /// <summary>
        /// GetAll returns one nullable info, not a list; site, lieu and cuve come from the query
        /// string and default to null, and cuve can carry several values.
        /// </summary>
        Task<FermentationMonitoringGetInfo?> GetAll(FermentationMonitoringType type, DateOnly date, [FromQuery] string? site = null, [FromQuery] string? lieu = null, [FromQuery] IList<string>? cuve = null);
    }
}
